namespace Melnolin.DoseVision2.Devices
{
    /// <summary>
    /// Debug Mode Options
    /// </summary>
    public sealed record DebugModeOptions
    {
        /// <summary>
        /// Enabled
        /// </summary>
        public bool Enabled { get; set; } = false;
    }
}
