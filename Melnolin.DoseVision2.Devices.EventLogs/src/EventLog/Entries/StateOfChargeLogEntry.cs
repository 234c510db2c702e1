/*
 * Stores a battery reading from the log (charge, a flag shown as Trusted or Not Trusted, and
 * voltage) and prints it in readable units.
 */
using System.Text;

namespace Melnolin.DoseVision2.Devices.EventLogs.EventLog.Entries;

public sealed record StateOfChargeLogEntry(
    EventLogEntryPointer Pointer,
    EventTimestamp Timestamp,
    ulong StateOfCharge,
    bool Trusted,
    uint BatteryVoltage) : EventLogEntry(Pointer, Timestamp)
{
    public override string ToString()
    {
        var builder = new StringBuilder();
        var timestamp = Timestamp.ToDateTime();

        builder.Append(nameof(StateOfChargeLogEntry));
        builder.Append(' ');
        builder.Append($"{timestamp.Hour:D2}:{timestamp.Minute:D2}:{timestamp.Second:D2}");
        builder.Append(' ');
        builder.Append($"{timestamp.Day:D2}/{timestamp.Month:D2}/{timestamp.Year:D2}");
        builder.Append(' ');

        // Division runs in double, so nothing is truncated: the raw count is scaled down by
        // 1,000,000 and then by 3,600, so 3,600,000,000 becomes 1.000 mAh.
        var stateOfCharge_mAh = (StateOfCharge / 1000D / 1000D / 3600D);
        builder.Append($"{stateOfCharge_mAh:F3} mAh");
        builder.Append(' ');

        builder.Append(Trusted ? "Trusted" : "Not Trusted");
        builder.Append(' ');

        // The raw voltage is scaled down by one million, so 3,700,000 prints as 3.700000 V.
        var batteryVoltage_V = (BatteryVoltage / 1000000D);
        builder.Append($"{batteryVoltage_V:F6} V");

        return builder.ToString();
    }
}
