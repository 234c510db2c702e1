/*
 * One-byte codes for a task log entry, either Stop or Start, with 0xFF as Invalid.
 */
namespace Melnolin.DoseVision2.Devices.EventLogs
{
    using Melnolin.DoseVision2.Devices.EventLogs.EventLog.Entries;

    public enum TaskEventLogEntryType : byte
    {
        Stop = 0x00,
        Start = 0x01,

        Invalid = 0xFF
    }
}
