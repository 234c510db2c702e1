namespace Melnolin.DoseVision2.Devices.EventLogs;

/// <summary>
/// A class to encapsulate the raw event log data for one structure (i.e. <see cref="EventLogEntryGroup"/> or <see cref="EventLogEntry"/> or <see cref="EventLogSlot"/>),
/// along with the event log pointers to the request and the next data pointers. 
/// </summary>
public sealed record EventLogData
{
    public EventLogEntryPointer RequestedDataPointer { get; init; } = new EventLogEntryPointer(Revision: 0, Index: 0);
    public EventLogEntryPointer NextDataPointer { get; init; } = new EventLogEntryPointer(Revision: 0, Index: 0);
    public byte[] Data { get; init; } = Array.Empty<byte>();

    public bool HasMoreData()
    {
        // Both pointers default to revision 0, index 0, so a default instance reports no more
        // data. Any difference between the next and requested pointers means another block
        // follows.
        return NextDataPointer != RequestedDataPointer;
    }

    public override string ToString() =>
        $"Req DP: {RequestedDataPointer} Next DP: {NextDataPointer} Data length: {Data.Length} bytes";
}
