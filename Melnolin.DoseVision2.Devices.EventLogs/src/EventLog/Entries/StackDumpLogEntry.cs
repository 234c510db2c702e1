/*
 * Captures a register snapshot from the device log, eight 32-bit values beside the shared pointer
 * and timestamp, and turns it into one line of diagnostic text.
 */
using System.Text;

namespace Melnolin.DoseVision2.Devices.EventLogs.EventLog.Entries;

public sealed record StackDumpLogEntry(
    EventLogEntryPointer Pointer,
    EventTimestamp Timestamp,
    uint r0,
    uint r1,
    uint r2,
    uint r3,
    uint ip,
    uint lr,
    uint pc,
    uint psr) : EventLogEntry(Pointer, Timestamp)
{
    public override string ToString()
    {
        var builder = new StringBuilder();
        var timestamp = Timestamp.ToDateTime();

        builder.Append("StackDumpLogEntry");
        builder.Append(' ');
        // D2 pads hour, minute and second to two digits, but on the date it only sets a minimum
        // width, so a year such as 2024 prints in full.
        builder.AppendFormat($"{timestamp.Hour:D2}:{timestamp.Minute:D2}:{timestamp.Second:D2}");
        builder.Append(' ');
        builder.AppendFormat($"{timestamp.Day:D2}/{timestamp.Month:D2}/{timestamp.Year:D2}");
        builder.Append(' ');

        // X gives uppercase hex with no 0x prefix and no zero padding, so 0x1A00 prints as
        // r0:1A00; a space also follows the last register.
        builder.AppendFormat($"r0:{r0:X}");
        builder.Append(' ');
        builder.AppendFormat($"r1:{r1:X}");
        builder.Append(' ');
        builder.AppendFormat($"r2:{r2:X}");
        builder.Append(' ');
        builder.AppendFormat($"r3:{r3:X}");
        builder.Append(' ');
        builder.AppendFormat($"ip:{ip:X}");
        builder.Append(' ');
        builder.AppendFormat($"lr:{lr:X}");
        builder.Append(' ');
        builder.AppendFormat($"pc:{pc:X}");
        builder.Append(' ');
        builder.AppendFormat($"psr:{psr:X}");
        builder.Append(' ');
        
        return builder.ToString();
    }
}
