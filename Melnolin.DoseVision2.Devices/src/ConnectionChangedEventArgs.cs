namespace Melnolin.DoseVision2.Devices
{
    /// <summary>
    /// Connection Changed Event Args
    /// </summary>
    public sealed record ConnectionChangedEventArgs
    {
        /// <summary>
        /// Old Connection
        /// </summary>
        public Melnolin.DoseVision2.Devices.Connectivity.IDeviceConnection? OldConnection { get; init; }

        /// <summary>
        /// New Connection
        /// </summary>
        public Melnolin.DoseVision2.Devices.Connectivity.IDeviceConnection? NewConnection { get; init; }
    }
}
