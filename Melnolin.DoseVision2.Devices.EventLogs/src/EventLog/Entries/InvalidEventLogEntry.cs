namespace Melnolin.DoseVision2.Devices.EventLogs.EventLog.Entries;

/// <summary>
/// Carries no extra data and keeps the record's generated ToString, unlike the other kinds.
/// </summary>
public sealed record InvalidEventLogEntry(EventLogEntryPointer Pointer, EventTimestamp Timestamp) : EventLogEntry(Pointer, Timestamp);
