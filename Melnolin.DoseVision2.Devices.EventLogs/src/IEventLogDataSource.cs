/*
 * Declares a source that streams event log data asynchronously and can be cancelled. It has an
 * optional IEventLogDataReaderProgress sink that is fixed at initialization.
 */
namespace Melnolin.DoseVision2.Devices.EventLogs
{
    using System;
    using System.Collections.Generic;
    using System.Threading;

    public interface IEventLogDataSource
    {
        IProgress<IEventLogDataReaderProgress>? ReadEventLogDataProgress { get; init; }

        IAsyncEnumerable<EventLogData> ReadEventLogData(CancellationToken cancellationToken = default);
    }
}
