/*
 * Progress report for reading event log data: the Start, Current and Total positions, a read-only
 * Progress value, and the data item reached.
 */
namespace Melnolin.DoseVision2.Devices.EventLogs
{
    using Melnolin.DoseVision2.Devices.EventLogs.EventLog.Entries;

    public interface IEventLogDataReaderProgress
    {
        long Start { get; init; }
        long Current { get; init; }
        long Total { get; init; }
        double Progress { get; }

        EventLogData EventLogData { get; init; }
    }
}
