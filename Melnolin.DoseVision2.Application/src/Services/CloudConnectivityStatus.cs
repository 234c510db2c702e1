namespace Melnolin.DoseVision2.Application.Services
{
    /// <summary>
    /// Outcome of the most recent cloud reachability check.
    /// </summary>
    public enum CloudConnectivityStatus
    {
        Unknown = 0, 
        Available = 1, 
        Unavailable = 2, 
        /// <summary>
        /// Set when no check has been run, which is different from Unknown.
        /// </summary>
        NotChecked = 3,
        /// <summary>
        /// The server answered, but not with success.
        /// </summary>
        Unauthorized = 4
    }
}
