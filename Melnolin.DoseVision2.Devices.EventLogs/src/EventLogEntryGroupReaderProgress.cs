namespace Melnolin.DoseVision2.Devices.EventLogs;

/// <summary>
/// Reports the progress of reading event log entry groups from a dose log,
/// together with the <see cref="EventLogEntryGroup" /> which has just been read.
/// </summary>
public sealed record EventLogEntryGroupReaderProgress : IEventLogEntryGroupReaderProgress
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
            // A total of zero or less, as with an empty log, reports complete and avoids dividing
            // by zero.
            if (Total <= 0)
                return 100.0;

            // Both operands are cast so this is not integer division. For example, Current 512 of
            // Total 2048 gives 25.0. Nothing caps the result at 100.
            return ((double)Current/(double)Total) * 100.0;
        }
    }

    /// <summary>
    /// A new dose log entry group.
    /// </summary>
    public EventLogEntryGroup EventLogEntryGroup { get; init; }
}
