/*
 * Holds an operating-mode event read from the device event log and renders it as one line: type
 * name, time, date, then the raw mode value.
 */
using System.Text;

namespace Melnolin.DoseVision2.Devices.EventLogs.EventLog.Entries;

public sealed record OperatingModeEventLogEntry(EventLogEntryPointer Pointer, EventTimestamp Timestamp, byte OperatingModeState) : EventLogEntry(Pointer, Timestamp)
{
    public override string ToString()
    {
        var builder = new StringBuilder();
        var timestamp = Timestamp.ToDateTime();

        builder.Append("OperatingModeEventLogEntry");
        builder.Append(' ');
        builder.AppendFormat($"{timestamp.Hour:D2}:{timestamp.Minute:D2}:{timestamp.Second:D2}");
        builder.Append(' ');
        builder.AppendFormat($"{timestamp.Day:D2}/{timestamp.Month:D2}/{timestamp.Year:D2}");
        builder.Append(' ');

        // The byte is appended as a plain decimal number, so state 3 shows as 3.
        builder.Append(OperatingModeState);

        return builder.ToString();
    }
}
