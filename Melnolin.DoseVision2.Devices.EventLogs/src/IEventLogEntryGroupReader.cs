/*
 * Declares a reader that streams event log entry groups asynchronously and can be cancelled. An
 * optional progress sink, settable only during initialization, receives group-level reports.
 */
namespace Melnolin.DoseVision2.Devices.EventLogs
{
    using System;
    using System.Collections.Generic;
    using System.Threading;

    public interface IEventLogEntryGroupReader
    {
        IProgress<IEventLogEntryGroupReaderProgress>? ReadEventLogEntryGroupProgress { get; init; }

        IAsyncEnumerable<EventLogEntryGroup> ReadEventLogEntryGroup(CancellationToken cancellationToken = default);
    }
}
