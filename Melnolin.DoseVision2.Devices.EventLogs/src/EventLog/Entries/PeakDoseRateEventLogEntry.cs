/*
 * Formats a peak dose rate log entry as one line of text: type name, time, date and the rate,
 * separated by spaces.
 */
using System.Text;

namespace Melnolin.DoseVision2.Devices.EventLogs.EventLog.Entries;

public sealed record PeakDoseRateEventLogEntry(EventLogEntryPointer Pointer, EventTimestamp Timestamp, uint PeakDoseRate) : EventLogEntry(Pointer, Timestamp)
{
    /// <summary>
    /// Formats the time and date from the timestamp the same way as the other entry types.
    /// </summary>
    public override string ToString()
    {
        var builder = new StringBuilder();
        var dateTime = Timestamp.ToDateTime();
        builder.Append(nameof(PeakDoseRateEventLogEntry));
        builder.Append(' ');
        builder.AppendFormat($"{dateTime.Hour:D2}:{dateTime.Minute:D2}:{dateTime.Second:D2}");
        builder.Append(' ');
        builder.AppendFormat($"{dateTime.Day:D2}/{dateTime.Month:D2}/{dateTime.Year:D2}");
        builder.Append(' ');
        // The rate is appended as a raw unsigned integer with no units.
        builder.Append(PeakDoseRate);
        return builder.ToString();
    }
}
