/*
 * Immutable message record carrying a single navigation route, which can only be set during
 * initialization.
 */
namespace Melnolin.DoseVision2.Application.Navigation
{
    public sealed record ActiveRouteChangedMessage
    {
        readonly INavigationRoute route;
        public INavigationRoute Route
        {
            get => route;
            init => route = value;
        }
    }
}
