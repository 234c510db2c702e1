/*
 * Declares a parser that streams event log entries asynchronously and can be cancelled. An
 * optional progress sink, settable only at initialization, receives entry-level reports.
 */
namespace Melnolin.DoseVision2.Devices.EventLogs
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using Melnolin.DoseVision2.Devices.EventLogs.EventLog.Entries;

    public interface IEventLogDataParser
    {
        IProgress<IEventLogEntryReaderProgress>? ReadEventLogEntriesProgress { get; init; }

        IAsyncEnumerable<EventLogEntry> ReadEventLogEntries(CancellationToken cancellationToken = default);
    }
}
