/*
 * Splits the stream of event-log entries from the parser into groups, yielding each group as soon
 * as an incoming entry shows that the current one has ended. Entries collect in a shared list.
 * When any split rule fires and the list is not empty, the list is copied into a group, reported
 * to the optional progress sink, yielded and cleared, and the triggering entry then opens the next
 * group. Entries still held when the stream ends form a final group marked incomplete. The list
 * outlives a single enumeration, so only one enumeration should run at a time.
 */
#nullable enable

using System.Runtime.CompilerServices;
using Melnolin.DoseVision2.Devices.EventLogs.EventLog.Entries;

namespace Melnolin.DoseVision2.Devices.EventLogs;

public sealed class EventLogEntryGroupReader : IEventLogEntryGroupReader
{
    private readonly IEventLogDataParser _eventLogDataParser;
    /// <summary>
    /// Entries of the group being built; cleared each time a group is emitted.
    /// </summary>
    private readonly List<EventLogEntry> _groupEntries = new();

    public EventLogEntryGroupReader(IEventLogDataParser eventLogDataParser)
    {
        _eventLogDataParser = eventLogDataParser;
    }

    public IProgress<IEventLogEntryGroupReaderProgress>? ReadEventLogEntryGroupProgress { get; init; }

    public async IAsyncEnumerable<EventLogEntryGroup> ReadEventLogEntryGroup(
        [EnumeratorCancellation] CancellationToken cancellationToken = default
    )
    {
        await foreach (EventLogEntry eventLogEntry in _eventLogDataParser.ReadEventLogEntries(cancellationToken))
        {
            // The HasEntries check stops the very first entry from emitting an empty group. The
            // entry is added after the emit, so it becomes the first member of the new group.
            if (ShouldBeginNewGroup(eventLogEntry) && HasEntries)
            {
                EventLogEntryGroup eventLogEntryGroup = CreateEventLogEntryGroup();
                ReadEventLogEntryGroupProgress?.Report(
                    new EventLogEntryGroupReaderProgress { EventLogEntryGroup = eventLogEntryGroup }
                );
                yield return eventLogEntryGroup;
            }

            _groupEntries.Add(eventLogEntry);
        }

        if (HasEntries)
        {
            // No later entry closed this group, so it is flagged as not complete.
            EventLogEntryGroup eventLogEntryGroup = CreateEventLogEntryGroup(false);
            ReadEventLogEntryGroupProgress?.Report(
                new EventLogEntryGroupReaderProgress { EventLogEntryGroup = eventLogEntryGroup }
            );
            yield return eventLogEntryGroup;
        }
    }

    private EventLogEntryGroup CreateEventLogEntryGroup(bool isCompleteGroup = true)
    {
        // ToArray copies the entries before Clear runs, so the yielded group keeps its contents.
        EventLogEntryGroup eventLogEntryGroup = new()
        {
            Entries = _groupEntries.ToArray(),
            IsCompleteGroup = isCompleteGroup
        };
        _groupEntries.Clear();
        return eventLogEntryGroup;
    }

    /// <summary>
    /// Each rule checks the incoming entry against the current group, and evaluation stops at the
    /// first rule that returns true.
    /// </summary>
    private bool ShouldBeginNewGroup(EventLogEntry eventLogEntry) =>
        ShouldBeginNewGroupBecauseUserHasChanged(eventLogEntry) ||
        ShouldBeginNewGroupBecauseOfTimestampGap(eventLogEntry) ||
        ShouldBeginNewGroupBecauseTimestampReverses(eventLogEntry) ||
        ShouldBeginNewGroupBecauseDoseResets(eventLogEntry) ||
        ShouldBeginNewGroupBecauseDoseRateResets(eventLogEntry) ||
        ShouldBeginNewGroupBecauseTaskHasStarted(eventLogEntry) ||
        ShouldBeginNewGroupBecauseTaskHasEnded() ||
        ShouldBeginNewGroupBecauseModeHasChanged(eventLogEntry);

    private bool ShouldBeginNewGroupBecauseModeHasChanged(EventLogEntry eventLogEntry)
    {
        bool isDoseEventLogEntry = eventLogEntry is DoseEventLogEntry;
        bool isDoseRateEventLogEntry = eventLogEntry is DoseRateLogEntry;
        if (!isDoseEventLogEntry && !isDoseRateEventLogEntry)
        {
            return false;
        }

        var groupHasDoseRateEntries = _groupEntries.OfType<DoseRateLogEntry>().Any();
        // A dose-rate entry starts a new group only when the group has none yet, and a dose entry
        // only when it has one.
        return isDoseRateEventLogEntry != groupHasDoseRateEntries;
    }

    /// <summary>
    /// This rule checks the group's last entry, not the incoming one. After any task event other
    /// than Start, whatever entry comes next opens a new group, so that task event closes its
    /// group.
    /// </summary>
    private bool ShouldBeginNewGroupBecauseTaskHasEnded()
    {
        var lastTaskEvent = _groupEntries.LastOrDefault() as TaskEventLogEntry;
        return lastTaskEvent != null && lastTaskEvent.TaskEventType != TaskEventLogEntryType.Start;
    }

    /// <summary>
    /// A task Start entry always leads its own group.
    /// </summary>
    private bool ShouldBeginNewGroupBecauseTaskHasStarted(EventLogEntry eventLogEntry) =>
        eventLogEntry is TaskEventLogEntry { TaskEventType: TaskEventLogEntryType.Start } ? true : false;

    private bool ShouldBeginNewGroupBecauseDoseRateResets(EventLogEntry eventLogEntry)
    {
        if (eventLogEntry is not PeakDoseRateEventLogEntry peakDose)
        {
            return false;
        }

        var lastPeakDoseEntry = _groupEntries.OfType<PeakDoseRateEventLogEntry>().LastOrDefault();
        if (lastPeakDoseEntry == null)
        {
            return false;
        }

        // Compared with the group's latest peak entry: 40 followed by 25 splits the group, while
        // 40 followed by 40 does not.
        return peakDose.PeakDoseRate < lastPeakDoseEntry.PeakDoseRate;
    }

    private bool ShouldBeginNewGroupBecauseDoseResets(EventLogEntry eventLogEntry)
    {
        if (eventLogEntry is not DoseEventLogEntry dose)
        {
            return false;
        }

        var lastDoseEntry = _groupEntries.OfType<DoseEventLogEntry>().LastOrDefault();
        if (lastDoseEntry == null)
        {
            return false;
        }

        // Example: an accumulated dose of 12 followed by 7 starts a new group.
        return dose.AccumulatedDose < lastDoseEntry.AccumulatedDose;
    }

    private bool ShouldBeginNewGroupBecauseTimestampReverses(EventLogEntry eventLogEntry)
    {
        if (_groupEntries.Count == 0)
        {
            return false;
        }

        var lastEntry = _groupEntries.Last();
        // Both values are cast to long before subtracting, so 100 followed by 95 gives -5 and
        // splits the group.
        return (long)eventLogEntry.Timestamp.Timestamp - (long)lastEntry.Timestamp.Timestamp < 0;
    }

    private bool ShouldBeginNewGroupBecauseOfTimestampGap(EventLogEntry eventLogEntry)
    {
        if (_groupEntries.Count == 0)
        {
            return false;
        }

        var lastEntry = _groupEntries.Last();
        // Consecutive state-of-charge entries never split on a gap, however far apart they are.
        if(eventLogEntry is StateOfChargeLogEntry && lastEntry is StateOfChargeLogEntry)
        {
            return false;
        }
        // Only a difference above 90 splits the group: 100 then 191 splits, but 100 then 190 does
        // not.
        return (eventLogEntry.Timestamp.Timestamp - lastEntry.Timestamp.Timestamp) > 90;
    }

    /// <summary>
    /// Every change-user entry opens a new group.
    /// </summary>
    private bool ShouldBeginNewGroupBecauseUserHasChanged(EventLogEntry eventLogEntry) =>
        eventLogEntry is ChangeUserEventLogEntry ? true : false;

    private bool HasEntries => _groupEntries.Count > 0;
}
