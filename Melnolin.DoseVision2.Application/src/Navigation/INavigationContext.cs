namespace Melnolin.DoseVision2.Application.Navigation
{
    /// <summary>
    /// A navigation request: the route and an optional parameter for it.
    /// </summary>
    public interface INavigationContext
    {
        INavigationRoute Route { get; }

        object Parameter { get; }
    }
}
