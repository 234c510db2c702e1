/*
 * Holds one shutdown event-log record: its Reason and four 32-bit register values, next to the
 * pointer and timestamp passed to EventLogEntry. ToString gives a one-line summary with the
 * registers in hex, while PrintMembers feeds the record's generated text with decimal values.
 */
using System.Text;

namespace Melnolin.DoseVision2.Devices.EventLogs.EventLog.Entries;

public sealed record UnexpectedShutdownLogEntry(
    EventLogEntryPointer Pointer,
    EventTimestamp Timestamp,
    UnexpectedShutdownLogEntry.Reason reason,
    uint                              hfsr,
    uint                              cfsr,
    uint                              mmfar,
    uint                              bfar
)
    : EventLogEntry(Pointer, Timestamp)
{
    #region Enumerations

    /// <summary>
    /// Stored as a uint with values 0 to 3; a raw value outside that range is still kept and prints
    /// as its number.
    /// </summary>
    public enum Reason : uint
    {
        UserShutdown = 0,
        HardFault,
        Unexpected,
        AssertFailed
    }
    #endregion

    #region Overrides of EventLogEntry

    public override string ToString()
    {
        var stringBuilder = new StringBuilder();
        var timestamp     = Timestamp.ToDateTime();

        stringBuilder.Append(nameof(UnexpectedShutdownLogEntry));
        stringBuilder.Append(' ');
        // Time and date parts are zero-padded to two digits, but D2 only sets a minimum width, so
        // the year prints in full, e.g. 09:05:07 03/04/2024.
        stringBuilder.AppendFormat($"{timestamp.Hour:D2}:{timestamp.Minute:D2}:{timestamp.Second:D2}");
        stringBuilder.Append(' ');
        stringBuilder.AppendFormat($"{timestamp.Day:D2}/{timestamp.Month:D2}/{timestamp.Year:D2}");
        stringBuilder.Append(' ');
        stringBuilder.AppendFormat($"{reason}");
        stringBuilder.Append(' ');
        // X gives uppercase hex with no prefix or padding, so 0x40 prints as "hfsr:40".
        stringBuilder.AppendFormat($"hfsr:{hfsr:X}");
        stringBuilder.Append(' ');
        stringBuilder.AppendFormat($"cfsr:{cfsr:X}");
        stringBuilder.Append(' ');
        stringBuilder.AppendFormat($"mmfar:{mmfar:X}");
        stringBuilder.Append(' ');
        stringBuilder.AppendFormat($"bfar:{bfar:X}");
        stringBuilder.Append(' ');
        return stringBuilder.ToString();
    }

    #endregion
    #region Overrides of EventLogEntry

    public override UnexpectedShutdownLogEntry DeepCopy() => new UnexpectedShutdownLogEntry(this);

    #endregion
    #region Equality

    protected override bool PrintMembers(StringBuilder builder)
    {
        // The comma goes in only when the base reports that it wrote its own members; unlike
        // ToString, the registers here print in decimal.
        if (base.PrintMembers(builder))
            builder.Append(", ");

        builder.Append("reason = ");
        builder.Append(reason.ToString());

        builder.Append(", hfsr = ");
        builder.Append(hfsr.ToString());

        builder.Append(", cfsr = ");
        builder.Append(cfsr.ToString());

        builder.Append(", mmfar = ");
        builder.Append(mmfar.ToString());

        builder.Append(", bfar = ");
        builder.Append(bfar.ToString());
        return true;
    }
    #endregion
}
