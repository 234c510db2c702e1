/*
 * Formats a power state change log entry as one line of text: type name, time, date and the event
 * type, separated by spaces.
 */
using System.Text;

namespace Melnolin.DoseVision2.Devices.EventLogs.EventLog.Entries;

public sealed record PowerStateChangeLogEntry(EventLogEntryPointer Pointer, EventTimestamp Timestamp, PowerStateChangeLogEntryType EventType) : EventLogEntry(Pointer, Timestamp)
{
    /// <summary>
    /// Time and date both come from a single conversion of the timestamp, so they always describe
    /// the same instant.
    /// </summary>
    public override string ToString()
    {
        var builder = new StringBuilder();
        var dateTime = Timestamp.ToDateTime();
        builder.Append(nameof(PowerStateChangeLogEntry));
        builder.Append(' ');
        builder.AppendFormat($"{dateTime.Hour:D2}:{dateTime.Minute:D2}:{dateTime.Second:D2}");
        builder.Append(' ');
        builder.AppendFormat($"{dateTime.Day:D2}/{dateTime.Month:D2}/{dateTime.Year:D2}");
        builder.Append(' ');
        // The event type is written using its own string form.
        builder.Append(EventType);
        return builder.ToString();
    }
}
