/*
 * States a device connection can be in. Idle is 0 and so the default. The other members are
 * numbered implicitly in declaration order, so reordering them changes their stored values.
 */
namespace Melnolin.DoseVision2.Devices.Models
{
    public enum PedConnectionStatus
    {
        Idle,
        Busy,
        WritingSettings,
        ReadingSettings,
        SynchronisingDataBlocks,
        ReadingPedUserInfo,
        WritingPedUserInfo,
        ReadingCalibrationInfo,
        ReadingDeviceStorageInfo,
        UpdatingFirmware,
        ReadingLastSynced,
        WritingRegistrationInfo,
        ReadingLogs
    }
}
