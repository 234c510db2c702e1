/*
 * Switches choosing which steps run; every one defaults to true, so a new instance enables all
 * nine, and as a record with setters two instances compare equal when all nine switches match.
 */
namespace Melnolin.DoseVision2.Devices
{
    public sealed record DeviceManagerOptions : System.IEquatable<Melnolin.DoseVision2.Devices.DeviceManagerOptions>
    {
        public bool SynchroniseClock { get; set; } = true;
        public bool ReadPedUserInfo { get; set; } = true;
        public bool ReadCalibrationInfo { get; set; } = true;
        public bool ReadDeviceStorageInfo { get; set; } = true;
        public bool ReadDeviceLastSyncedInfo { get; set; } = true;
        public bool SyncLogs { get; set; } = true;
        public bool ReadDeviceStatus { get; set; } = true;
        public bool GetLastSyncedTime { get; set; } = true;
        public bool ReadDeviceSettings { get; set; } = true;
    }
}
