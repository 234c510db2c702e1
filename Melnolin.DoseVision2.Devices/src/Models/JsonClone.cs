/*
 * Deep-copies objects by serializing them to JSON with Newtonsoft.Json and reading the text back
 * with one shared settings object. Only state the serializer writes survives the copy.
 */
using System;
using Newtonsoft.Json;

namespace Melnolin.DoseVision2.Devices.Models
{
    public static class JsonClone
    {
        /// <summary>
        /// Replace builds fresh collections and objects instead of adding to ones the constructor
        /// already made. Ignore leaves null properties out of the JSON, so the copy keeps its
        /// constructor defaults for them.
        /// </summary>
        private static readonly JsonSerializerSettings DefaultJsonSerializerSettings = new()
        {
            ObjectCreationHandling = ObjectCreationHandling.Replace,
            NullValueHandling = NullValueHandling.Ignore
        };

        public static T? CloneJson<T>(this T source)
        {
            // A null source returns default without serializing anything.
            if (source == null)
            {
                return default;
            }

            // The copy is created as the compile-time type T, not as the source's runtime type.
            return source.ToJsonString().FromJsonString<T>();
        }

        public static string ToJsonString<T>(this T source) => JsonConvert.SerializeObject(source, DefaultJsonSerializerSettings);

        public static T? FromJsonString<T>(this string jsonString)
            => JsonConvert.DeserializeObject<T>(jsonString, DefaultJsonSerializerSettings)!;
    }
}
