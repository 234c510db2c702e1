/*
 * Writes a Dose as its raw number and reads it back through Convert.ToUInt32, so a JSON value that
 * is negative or above uint.MaxValue throws OverflowException.
 */
using Newtonsoft.Json;

namespace Melnolin.DoseVision2.Devices.Models;

public class DoseJsonConverter : JsonConverter
{
    public override void WriteJson(JsonWriter writer, object? value, JsonSerializer serializer)
    {
        Dose dose = (Dose)value!;

        writer.WriteValue((ulong)dose);
    }

    public override object? ReadJson(JsonReader reader, Type objectType, object? existingValue, JsonSerializer serializer)
    {
        return (Dose)(ulong)Convert.ToUInt32(reader.Value);
    }

    public override bool CanConvert(Type objectType)
    {
        return objectType == typeof(Dose);
    }
}
