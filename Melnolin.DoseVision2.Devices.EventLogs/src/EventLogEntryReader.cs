using System.Runtime.CompilerServices;
using Melnolin.DoseVision2.Devices.EventLogs.EventLog.Entries;

namespace Melnolin.DoseVision2.Devices.EventLogs;

/// <summary>
/// Reads the raw event log data of a source and parses each block into its entries.
/// </summary>
public sealed class EventLogEntryReader : IEventLogDataParser
{
    private readonly IEventLogDataSource _eventLogDataSource;

    public EventLogEntryReader(IEventLogDataSource eventLogDataSource)
    {
        _eventLogDataSource = eventLogDataSource;
    }

    public IProgress<IEventLogEntryReaderProgress>? ReadEventLogEntriesProgress { get; init; }

    public async IAsyncEnumerable<EventLogEntry> ReadEventLogEntries(
        [EnumeratorCancellation] CancellationToken cancellationToken = default)
    {
        await foreach (EventLogData eventLogData in _eventLogDataSource.ReadEventLogData(cancellationToken))
        {
            var entries = DeviceEventLogDataParser.Parse(eventLogData);
            // Progress counts the entries of the block just parsed.
            for (int i = 0; i < entries.Count; i++)
            {
                ReadEventLogEntriesProgress?.Report(
                    new EventLogEntryReaderProgress { Current = i + 1, Total = entries.Count, EventLogEntry = entries[i] });
                yield return entries[i];
            }
        }
    }
}
