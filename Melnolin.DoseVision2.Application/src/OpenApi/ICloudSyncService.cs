namespace Melnolin.DoseVision2.Application.OpenApi
{
    /// <summary>
    /// Synchronises the local register with the cloud and keeps a log of its messages.
    /// </summary>
    public interface ICloudSyncService
    {
        IReadOnlyCollection<string> Messages { get; }

        void ClearMessages();

        bool Running { get; }

        Task Run(CancellationToken cancellationToken = default);

        event EventHandler? RunningChanged;
    }
}
