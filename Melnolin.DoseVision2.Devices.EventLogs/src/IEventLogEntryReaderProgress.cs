/*
 * Progress report for reading single entries; unlike the group and data reports, the entry it
 * carries may be null.
 */
namespace Melnolin.DoseVision2.Devices.EventLogs
{
    using Melnolin.DoseVision2.Devices.EventLogs.EventLog.Entries;

    public interface IEventLogEntryReaderProgress
    {
        long Current { get; init; }
        long Total { get; init; }
        double Progress { get; }

        EventLogEntry? EventLogEntry { get; init; }
    }
}
