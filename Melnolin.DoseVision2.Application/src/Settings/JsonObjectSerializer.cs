using System;
using System.IO;
using System.Text.Json;

namespace Melnolin.DoseVision2.Application.Settings
{
    /// <summary>
    /// Writes objects to and reads them from JSON files.
    /// </summary>
    public static class JsonObjectSerializer
    {
        /// <summary>
        /// Returns false instead of throwing when the file cannot be written.
        /// </summary>
        public static bool SerializeToJsonFile<T>(T value, string path)
        {
            try
            {
                File.WriteAllText(path, JsonSerializer.Serialize(value));
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// A file holding JSON null gives the default; a missing or malformed file throws.
        /// </summary>
        public static T DeserializeFromJsonFile<T>(string path, Func<T> defaultValue)
        {
            return JsonSerializer.Deserialize<T>(File.ReadAllText(path)) ?? defaultValue();
        }
    }
}
