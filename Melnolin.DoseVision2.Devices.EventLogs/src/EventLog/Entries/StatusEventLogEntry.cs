/*
 * Holds a status event from the device log and renders it as one line of type name, time, date and
 * event kind.
 */
using System.Text;

namespace Melnolin.DoseVision2.Devices.EventLogs.EventLog.Entries;

public sealed record StatusEventLogEntry(
    EventLogEntryPointer Pointer,
    EventTimestamp Timestamp,
    StatusEventLogEntryType EventType) : EventLogEntry(Pointer, Timestamp)
{
    public override string ToString()
    {
        var builder = new StringBuilder();
        var timestamp = Timestamp.ToDateTime();

        builder.Append("StatusEventLogEntry");
        builder.Append(' ');
        builder.AppendFormat($"{timestamp.Hour:D2}:{timestamp.Minute:D2}:{timestamp.Second:D2}");
        builder.Append(' ');
        builder.AppendFormat($"{timestamp.Day:D2}/{timestamp.Month:D2}/{timestamp.Year:D2}");
        builder.Append(' ');

        // Enum ToString gives the member name, or the bare number if the stored value matches no
        // defined member.
        builder.Append(EventType.ToString());

        return builder.ToString();
    }
}
