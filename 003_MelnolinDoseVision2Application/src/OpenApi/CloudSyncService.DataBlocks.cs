namespace Melnolin.DoseVision2.Application.OpenApi
{
    public sealed partial class CloudSyncService
    {
        /// <summary>
        /// The data-block step of the sync. Not written yet: until it is, a sync run reports this
        /// step as an error after all the other steps.
        /// </summary>
        private Task SynchroniseDataBlocks(CancellationToken cancellationToken = default)
            => throw new NotSupportedException("Data-block synchronisation is not written yet.");
    }
}
