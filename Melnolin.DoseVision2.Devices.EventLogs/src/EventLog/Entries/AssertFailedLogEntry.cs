namespace Melnolin.DoseVision2.Devices.EventLogs.EventLog.Entries;

/// <param name="FileName">The raw 40-byte file name field of the failed assertion.</param>
public sealed record AssertFailedLogEntry(
    EventLogEntryPointer Pointer,
    EventTimestamp Timestamp,
    byte[] FileName,
    uint LineNumber)
    : EventLogEntry(Pointer, Timestamp);
