using System.IO;

namespace Melnolin.DoseVision2.Application.Settings
{
    /// <summary>
    /// T must have a parameterless constructor, because a fresh instance is the fallback whenever
    /// no usable settings exist.
    /// </summary>
    public sealed class ApplicationSettingsSerializer<T> where T : class, new()
    {
        private readonly string _path;

        /// <summary>
        /// Initialises a new instance of the <see cref="T:Melnolin.DoseVision2.Application.Settings.ApplicationSettingsSerializer`1" /> class.
        /// </summary>
        /// <param name="path">Represents the path of the settings json file.</param>
        public ApplicationSettingsSerializer(string path)
        {
            _path = path;
        }

        /// <summary>
        /// Method that returns a new Instance of T.
        /// </summary>
        /// <returns>T element.</returns>
        private T CreateDefaultInstance()
        {
            return new T();
        }

        /// <summary>
        /// Method to serialize the settings.
        /// </summary>
        /// <param name="applicationSettings">Parameter to serialize. If the value is null CreateDefaultInstance is called.</param>
        /// <returns>True if serialization is successful, false otherwise.</returns>
        public bool Serialize(T? applicationSettings = default) => JsonObjectSerializer.SerializeToJsonFile(applicationSettings ?? CreateDefaultInstance(), _path);

        /// <summary>
        /// Method to deserialize the settings to the specific T object if the path exists.
        /// If the deserialize method fails it returns a new instance of the T object.
        /// Otherwise a new instance of T is created.
        /// </summary>
        /// <returns>The deserialized object.</returns>
        public T Deserialize()
        {
            try
            {
                // A missing file gives defaults without reading the disk. Any exception while
                // reading, including malformed JSON, is swallowed and also yields defaults.
                // Nothing here rewrites or reports the broken file, so it stays until the next
                // save.
                return File.Exists(_path) ? JsonObjectSerializer.DeserializeFromJsonFile(_path, CreateDefaultInstance) : CreateDefaultInstance();
            }
            catch
            {
                return CreateDefaultInstance();
            }
        }
    }
}
