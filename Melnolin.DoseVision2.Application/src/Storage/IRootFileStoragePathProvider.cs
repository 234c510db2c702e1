/*
 * Supplies the root path for file storage as a read-only string.
 */
namespace Melnolin.DoseVision2.Application.Storage
{
    public interface IRootFileStoragePathProvider
    {
        string RootFileStoragePath { get; }

    }
}
