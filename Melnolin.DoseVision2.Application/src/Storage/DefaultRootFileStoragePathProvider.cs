using System.IO;

namespace Melnolin.DoseVision2.Application.Storage
{
    /// <summary>
    /// Single shared instance with a private constructor. The path is rebuilt on every read from
    /// the per-user ApplicationData folder, and nothing here creates the folder.
    /// </summary>
    public sealed class DefaultRootFileStoragePathProvider : IRootFileStoragePathProvider
    {
        /// <summary>
        /// Gets the Instance of the <see cref="T:Melnolin.DoseVision2.Application.Storage.DefaultRootFileStoragePathProvider" />.
        /// </summary>
        public static IRootFileStoragePathProvider Instance { get; }
        = new DefaultRootFileStoragePathProvider();

        /// <summary>
        ///  Prevents a default instance of the <see cref="T:Melnolin.DoseVision2.Application.Storage.DefaultRootFileStoragePathProvider" /> class from being created.
        /// </summary>
        private DefaultRootFileStoragePathProvider()
        {
        }

        /// <summary>
        /// Gets the Root File storage Path.
        /// </summary>
        /// <value>
        /// The Root File storage Path could be different depending on the target operating system:
        ///  On Windows: C:\Users\User\AppData\Roaming\
        ///  On MacOS: ~\Library\Application Support\
        /// </value>
        public string RootFileStoragePath => Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "Melnolin", "Melnolin DoseVision 2");
    }
}
