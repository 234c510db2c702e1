/*
 * Resolves directories under the root storage path supplied by the path provider. It creates them
 * on demand through the injected file-system abstraction, so callers receive a path that exists.
 */
using System.IO;
using System.IO.Abstractions;

namespace Melnolin.DoseVision2.Application.Storage
{
    public class DefaultDoseVisionFileStorageService : IDoseVisionFileStorageService
    {
        private const string DataBlocksFolderName = "DataBlocks";
        private readonly IRootFileStoragePathProvider _rootFileStoragePathProvider;
        private readonly IFileSystem _fileSystem;
        private readonly IClockDateTime _clockDateTime;

        public DefaultDoseVisionFileStorageService(IRootFileStoragePathProvider rootFileStoragePathProvider, IFileSystem fileSystem, IClockDateTime clockDateTime)
        {
            _rootFileStoragePathProvider = rootFileStoragePathProvider;
            _fileSystem = fileSystem;
            _clockDateTime = clockDateTime;
        }
        /// <summary>
        /// With no subdirectory, the root itself is returned; otherwise the name is combined under
        /// the root, for example "Exports" gives the root path followed by Exports.
        /// </summary>
        public string GetDirectoryPath(string? subdirectory = null)
        {
            var rootStoragePath = _rootFileStoragePathProvider.RootFileStoragePath;
            var directoryStoragePath = _rootFileStoragePathProvider.RootFileStoragePath;
            if (subdirectory is not null)
                directoryStoragePath = _fileSystem.Path.Combine(rootStoragePath, subdirectory);

            // CreateDirectory also creates missing parent folders, so both an absent root and a
            // nested subdirectory end up existing.
            if (!_fileSystem.Directory.Exists(directoryStoragePath))
                _fileSystem.Directory.CreateDirectory(directoryStoragePath);

            return directoryStoragePath;
        }
    }
}
