/*
 * Progress report for reading entry groups: Current and Total, a read-only Progress value and the
 * group reached, without the Start position that data reports carry.
 */
namespace Melnolin.DoseVision2.Devices.EventLogs
{
    using Melnolin.DoseVision2.Devices.EventLogs.EventLog.Entries;

    public interface IEventLogEntryGroupReaderProgress
    {
        long Current { get; init; }
        long Total { get; init; }
        double Progress { get; }

        EventLogEntryGroup EventLogEntryGroup { get; init; }
    }
}
