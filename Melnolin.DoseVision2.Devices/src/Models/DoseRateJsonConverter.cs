using Newtonsoft.Json;

namespace Melnolin.DoseVision2.Devices.Models;

/// <summary>
/// Writes a DoseRate as a bare JSON number and reads it back.
/// </summary>
public class DoseRateJsonConverter : JsonConverter
{
    public override void WriteJson(JsonWriter writer, object? value, JsonSerializer serializer)
    {
        DoseRate doseRate = (DoseRate)value!;

        writer.WriteValue((ulong)doseRate);
    }

    public override object? ReadJson(JsonReader reader, Type objectType, object? existingValue, JsonSerializer serializer)
    {
        // Convert.ToUInt32 throws OverflowException for negative numbers or numbers beyond the
        // uint range, and turns a null token into 0.
        return (DoseRate)(ulong)Convert.ToUInt32(reader.Value);
    }

    public override bool CanConvert(Type objectType)
    {
        return objectType == typeof(DoseRate);
    }
}
