namespace Melnolin.DoseVision2.Devices.EventLogs;

/// <summary>
/// Reports the progress of reading raw event log data, together with the data block which has just
/// been read.
/// </summary>
public sealed record EventLogDataReaderProgress : IEventLogDataReaderProgress
{
    public long Start { get; init; }
    public long Current { get; init; }
    public long Total { get; init; }

    public double Progress
    {
        get
        {
            if (Total <= Start)
                return 100.0;

            return ((double)(Current - Start) / (double)(Total - Start)) * 100.0;
        }
    }

    public EventLogData EventLogData { get; init; }
}
