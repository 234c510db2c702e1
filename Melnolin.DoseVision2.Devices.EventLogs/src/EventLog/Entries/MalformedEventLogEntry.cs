using System;

namespace Melnolin.DoseVision2.Devices.EventLogs.EventLog.Entries;

/// <summary>
/// Indicates that the data for the log entry has been malformed making the data unable to be parsed.
/// </summary>
/// <param Name="Pointer">Address of the data in device memory</param>
/// <param Name="Timestamp">Time that the log entry was created</param>
/// <param Name="Exception">The exception that occured when parsing the data</param>
public sealed record MalformedEventLogEntry(EventLogEntryPointer Pointer, EventTimestamp Timestamp, Exception Exception) : EventLogEntry(Pointer, Timestamp);
