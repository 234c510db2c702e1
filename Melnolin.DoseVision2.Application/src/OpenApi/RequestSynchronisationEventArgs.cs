namespace Melnolin.DoseVision2.Application.OpenApi
{
    /// <summary>
    /// Raised through the asynchronous event manager to ask the cloud sync service for a run.
    /// </summary>
    public sealed class RequestSynchronisationEventArgs : EventArgs
    {
    }
}
