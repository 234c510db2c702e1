/*
 * Formats a GPS event log entry as one line of text: type name, the timestamp's time, the
 * timestamp's date, latitude, longitude and satellite count, all separated by spaces.
 */
using System.Text;

namespace Melnolin.DoseVision2.Devices.EventLogs.EventLog.Entries;

public sealed record GpsEventLogEntry(EventLogEntryPointer Pointer, EventTimestamp Timestamp, int Gpslatitude, int Gpslongitude, byte GpsNumberOfSatellites) : EventLogEntry(Pointer, Timestamp)
{
    /// <summary>
    /// The time uses two-digit hour, minute and second with colons, and the date uses
    /// day/month/year with slashes.
    /// </summary>
    public override string ToString()
    {
        var builder = new StringBuilder();
        var dateTime = Timestamp.ToDateTime();
        builder.Append(nameof(GpsEventLogEntry));
        builder.Append(' ');
        builder.AppendFormat($"{dateTime.Hour:D2}:{dateTime.Minute:D2}:{dateTime.Second:D2}");
        builder.Append(' ');
        // D2 only sets a minimum width, so a four-digit year prints in full.
        builder.AppendFormat($"{dateTime.Day:D2}/{dateTime.Month:D2}/{dateTime.Year:D2}");
        builder.Append(' ');
        // Latitude and longitude are appended as their raw integer values, with no scaling.
        builder.Append(Gpslatitude);
        builder.Append(' ');
        builder.Append(Gpslongitude);
        builder.Append(' ');
        builder.Append(GpsNumberOfSatellites);
        return builder.ToString();
    }
}
