namespace Melnolin.DoseVision2.Application.Navigation
{
    public sealed record NavigateToMessage
    {
        /// <summary>
        /// Set once at creation; record equality compares it, so messages with equal contexts are
        /// equal.
        /// </summary>
        readonly INavigationContext context;
        /// <summary>
        /// Gets a value holding the navigation context to use to locate an <see
        /// cref="INavigationService" /> to perform navigation with
        /// and to select the navigation location to request.
        /// </summary>
        public INavigationContext Context
        {
            get => context;
            init => context = value;
        }
    }
}
