/*
 * Event data reporting whether cloud sync is running, with the flag fixed once at construction.
 */
namespace Melnolin.DoseVision2.Application.OpenApi
{
    public sealed class CloudSyncRunningStatusChangedEventArgs : EventArgs
    {
        public CloudSyncRunningStatusChangedEventArgs(bool isRunning)
        {
            IsRunning = isRunning;
        }

        public bool IsRunning { get; }
    }
}
