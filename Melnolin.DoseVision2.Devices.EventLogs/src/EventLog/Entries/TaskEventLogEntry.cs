/*
 * Records a task event from the device log together with the dose accumulated at that point, and
 * formats both after the timestamp as one line.
 */
using System.Text;

namespace Melnolin.DoseVision2.Devices.EventLogs.EventLog.Entries;

public sealed record TaskEventLogEntry(
    EventLogEntryPointer Pointer,
    EventTimestamp Timestamp,
    TaskEventLogEntryType TaskEventType,
    uint AccumulatedDose) : EventLogEntry(Pointer, Timestamp)
{
    public override string ToString()
    {
        var builder = new StringBuilder();
        var timestamp = Timestamp.ToDateTime();

        builder.Append("TaskEventLogEntry");
        builder.Append(' ');
        builder.AppendFormat($"{timestamp.Hour:D2}:{timestamp.Minute:D2}:{timestamp.Second:D2}");
        builder.Append(' ');
        builder.AppendFormat($"{timestamp.Day:D2}/{timestamp.Month:D2}/{timestamp.Year:D2}");
        builder.Append(' ');

        builder.Append(TaskEventType.ToString());
        builder.Append(' ');
        // The dose is written as a raw decimal integer, with no unit or scaling applied.
        builder.Append(AccumulatedDose.ToString());

        return builder.ToString();
    }
}
