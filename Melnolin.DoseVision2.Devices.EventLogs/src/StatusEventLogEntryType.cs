/*
 * One-byte codes for device status log entries: 0x00 to 0x02 are named conditions, and 0xFF marks
 * Invalid.
 */
namespace Melnolin.DoseVision2.Devices.EventLogs
{
    using Melnolin.DoseVision2.Devices.EventLogs.EventLog.Entries;

    public enum StatusEventLogEntryType : byte
    {
        DoseUncertain = 0x00,
        CalibrationDue = 0x01,
        CalibrationRequired = 0x02,

        Invalid = 0xFF
    }
}
