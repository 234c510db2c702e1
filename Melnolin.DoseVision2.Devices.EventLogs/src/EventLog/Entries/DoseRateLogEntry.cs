/*
 * Log entry record that adds an unsigned dose rate to the pointer and timestamp.
 */
namespace Melnolin.DoseVision2.Devices.EventLogs.EventLog.Entries
{
    public sealed record DoseRateLogEntry(EventLogEntryPointer Pointer, EventTimestamp Timestamp, uint DoseRate)
        : EventLogEntry(Pointer, Timestamp);
}
