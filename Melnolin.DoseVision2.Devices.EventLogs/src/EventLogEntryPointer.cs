namespace Melnolin.DoseVision2.Devices.EventLogs;

/// <summary>
/// Represents a pointer to an event log entry stored in a dose log file.
/// </summary>
/// <param name="Revision">
/// Where each complete event log entry is represented by 256 bytes. The revision number
/// is used to mark the number of complete event log entries which precede the current one.
/// i.e. the first entry has a revision of 1.
/// </param>
/// <param name="Index">
/// The index within a complete event log entry where it starts.
/// A complete even log entry is 256 bytes.
/// 
/// NOTE: Index 0 is always part of the preceding sequence of event log.
/// </param>
public sealed record EventLogEntryPointer(uint Revision, byte Index) : IComparable<EventLogEntryPointer>
{
    /// <summary>
    /// The default instance of an <see cref="EventLogEntryPointer" />. This is the start
    /// of a dose log. The first revision is '1'.
    /// </summary>
    public static EventLogEntryPointer Default { get; } = new(1, 0);

    /// <summary>
    /// The position of the pointer in bytes from the start of the file.
    /// </summary>
    public long Position => (Revision * 256u) + Index;

    /// <summary>
    /// Gets a value indicating whether this is a valid instance of a
    /// log pointer.
    /// 
    /// If this is not valid then it should be treated like a null value.
    /// </summary>
    public bool IsValid => Revision != 0 || Index != 0;

    /// <inheritdoc />
    public override string ToString() => $"{Revision:D10}-{Index:D3}";

    /// <inheritdoc />
    public int CompareTo(EventLogEntryPointer other)
    {
        // The same instance is equal without comparing any fields.
        if (ReferenceEquals(this, other))
            return 0;

        // A null pointer sorts before every pointer, as IComparable expects.
        if (other is null)
            return 1;

        // Revision decides first, and Index only breaks ties within one 256-byte record. Index is
        // a byte, so it never exceeds 255, and (1, 255) sorts before (2, 0).
        var revisionComparison = Revision.CompareTo(other.Revision);
        if (revisionComparison != 0)
            return revisionComparison;

        return Index.CompareTo(other.Index);
    }
}
