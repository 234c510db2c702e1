using System.Text;

namespace Melnolin.DoseVision2.Devices.EventLogs.EventLog.Entries;

/// <summary>
/// Latitude and longitude are printed as the raw integers held, with no scaling.
/// </summary>
public sealed record GpsEventLogEntry(EventLogEntryPointer Pointer, EventTimestamp Timestamp, int Gpslatitude, int Gpslongitude, byte GpsNumberOfSatellites) : EventLogEntry(Pointer, Timestamp)
{
    /// <summary>
    /// Replaces the record's generated ToString. Pointer is left out of the line.
    /// </summary>
    public override string ToString()
    {
        var timestamp = new StringBuilder();
        var dateTime = Timestamp.ToDateTime();
        timestamp.Append(nameof(GpsEventLogEntry));
        timestamp.Append(' ');
        timestamp.AppendFormat($"{dateTime.Hour:D2}:{dateTime.Minute:D2}:{dateTime.Second:D2}");
        timestamp.Append(' ');
        // D2 only pads, so a year such as 2024 prints all four digits and year 5 prints as 05.
        timestamp.AppendFormat($"{dateTime.Day:D2}/{dateTime.Month:D2}/{dateTime.Year:D2}");
        timestamp.Append(' ');
        timestamp.Append(Gpslatitude);
        timestamp.Append(' ');
        timestamp.Append(Gpslongitude);
        timestamp.Append(' ');
        timestamp.Append(GpsNumberOfSatellites);
        return timestamp.ToString();
    }
}
