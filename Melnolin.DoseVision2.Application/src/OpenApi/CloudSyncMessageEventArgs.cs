/*
 * Event data that carries a single message string, fixed at construction and never null-checked.
 */
namespace Melnolin.DoseVision2.Application.OpenApi
{
    public sealed class CloudSyncMessageEventArgs : EventArgs
    {
        public CloudSyncMessageEventArgs(string message)
        {
            Message = message;
        }

        public string Message { get; }
    }
}
