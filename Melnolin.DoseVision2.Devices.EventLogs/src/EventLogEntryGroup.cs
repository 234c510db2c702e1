using Melnolin.DoseVision2.Devices.EventLogs.EventLog.Entries;

namespace Melnolin.DoseVision2.Devices.EventLogs;

/// <summary>
/// The entries of one group, as split by <see cref="EventLogEntryGroupReader" />. The last group of a
/// read is not complete, since no split condition closed it.
/// </summary>
public sealed record EventLogEntryGroup
{
    public EventLogEntry[] Entries { get; init; } = Array.Empty<EventLogEntry>();
    public bool IsCompleteGroup { get; init; }
}
