namespace Melnolin.DoseVision2.Application.Storage
{
    using System.IO;

    /// <summary>
    /// Provides methods to retrieve paths to DoseVision home directory and specific subdirectories.
    /// </summary>
    /// <remarks>
    /// This service is a singleton.
    /// </remarks>
    public interface IDoseVisionFileStorageService
    {
        /// <summary>
        /// Gets path to a directory.
        /// </summary>
        /// <param name="subdirectory">If specified then the path to this subdirectory will be returned. If not then the DoseVision home directory is returned.</param>
        /// <returns>Path to the specified subdirectory or DoseVision home directory.</returns>
        /// <remarks>
        /// An implementation of this method is responsible for the creation of any of the DoseVision directory structure that doesn't exist yet at the time of call.
        /// </remarks>
        string GetDirectoryPath(string subdirectory = null);
    }
}
