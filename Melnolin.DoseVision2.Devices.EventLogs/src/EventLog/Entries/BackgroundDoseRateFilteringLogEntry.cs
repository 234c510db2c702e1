/*
 * An event log entry holding a background dose rate filtering flag and background dose.
 */
namespace Melnolin.DoseVision2.Devices.EventLogs.EventLog.Entries;

public sealed record BackgroundDoseRateFilteringLogEntry(
    EventLogEntryPointer Pointer,
    EventTimestamp Timestamp,
    bool BackgroundDoseRateFiltering,
    uint BackgroundDose)
    : EventLogEntry(Pointer, Timestamp);
