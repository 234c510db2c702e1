/*
 * Base record for event log entries, holding each entry's memory pointer and timestamp.
 */
namespace Melnolin.DoseVision2.Devices.EventLogs.EventLog.Entries;

public abstract record EventLogEntry(EventLogEntryPointer Pointer, EventTimestamp Timestamp)
{
    /// <summary>
    /// An empty `with` expression copies the runtime derived record, and its fields are copied
    /// shallowly.
    /// </summary>
    public virtual EventLogEntry DeepCopy() => this with { };
}
