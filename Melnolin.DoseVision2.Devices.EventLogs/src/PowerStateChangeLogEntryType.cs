/*
 * One-byte codes for device power state changes. 0x00 to 0x02 name the ways the device powers on,
 * 0x03 to 0x09 name the other changes, and 0xFF marks Invalid.
 */
namespace Melnolin.DoseVision2.Devices.EventLogs
{
    using Melnolin.DoseVision2.Devices.EventLogs.EventLog.Entries;

    public enum PowerStateChangeLogEntryType : byte
    {
        LongPressPowerOn = 0x00,
        UsbPowerOn = 0x01,
        DockPowerOn = 0x02,

        UserPowerOff = 0x03,
        LowBatteryPowerOff = 0x04,
        ExternalPowerRemoved = 0x05,
        UsbPowerAppliedWhileTurnedOn = 0x06,
        DockPowerAppliedWhileTurnedOn = 0x07,
        RunningStateInvokedByDoseVisionCommand = 0x08,
        PowerOffByDoseVisionCommand = 0x09,

        Invalid = 0xFF
    }
}
