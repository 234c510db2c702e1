namespace Melnolin.DoseVision2.Devices.EventLogs;

/// <summary>
/// Reports the progress of reading event log entries from a dose log,
/// together with the event log entry which has just been read.
/// </summary>
public sealed record EventLogEntryReaderProgress : IEventLogEntryReaderProgress
{
    /// <summary>
    /// The position for which the read has reached. This is the number of bytes
    /// read from the dose log file.
    /// </summary>
    public long Current { get; init; }

    /// <summary>
    /// The total number of bytes which should be read.
    /// </summary>
    public long Total { get; init; }

    /// <summary>
    /// The calculated progress of reading event log entries from a
    /// dose log file.
    /// </summary>
    public double Progress
    {
        get
        {
            // An empty or unknown total reads as finished rather than dividing by zero.
            if (Total <= 0)
                return 100.0;

            // The casts keep the fraction from truncating to 0. For example, 768 of 1024 bytes
            // gives 75.0.
            return ((double)Current/(double)Total) * 100.0;
        }
    }

    /// <summary>
    /// A new dose log entry.
    /// </summary>
    public EventLog.Entries.EventLogEntry EventLogEntry { get; init; }
}
