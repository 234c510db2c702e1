/*
 * Holds a temperature and humidity reading from the device log and prints both in everyday units
 * after the timestamp.
 */
using System.Text;

namespace Melnolin.DoseVision2.Devices.EventLogs.EventLog.Entries;

public sealed record TemperatureAndHumidityLogEntry(
    EventLogEntryPointer Pointer,
    EventTimestamp Timestamp,
    uint Temperature_uK,
    ushort Humidity_percentx10) : EventLogEntry(Pointer, Timestamp)
{
    public override string ToString()
    {
        var builder = new StringBuilder();
        var timestamp = Timestamp.ToDateTime();

        builder.Append(nameof(TemperatureAndHumidityLogEntry));
        builder.Append(' ');
        builder.Append($"{timestamp.Hour:D2}:{timestamp.Minute:D2}:{timestamp.Second:D2}");
        builder.Append(' ');
        builder.Append($"{timestamp.Day:D2}/{timestamp.Month:D2}/{timestamp.Year:D2}");
        builder.Append(' ');

        // Microkelvin are divided by one million and then 273 is subtracted, so 298,000,000 gives
        // 25.000 °C.
        var temperature_Deg_C = (((float) Temperature_uK) / 1e6f) - 273;
        builder.Append($"Temperature: {temperature_Deg_C:F3} °C  ");
        
        // The stored value is in tenths of a percent, so 455 prints as 45.5 %.
        var humidity_Percent = Humidity_percentx10 / 10f;
        builder.Append($"Humidity: {humidity_Percent:F1} % ");

        return builder.ToString();
    }
}
