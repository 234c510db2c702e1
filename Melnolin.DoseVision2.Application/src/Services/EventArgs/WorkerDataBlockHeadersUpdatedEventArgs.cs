/*
 * Event data pairing a worker Guid with a collection of DataBlockModel headers; the collection
 * reference is stored as passed, so later changes to it show through the property.
 */
using Melnolin.DoseVision2.Application.Models;

namespace Melnolin.DoseVision2.Application.Services.EventArgs;

[Serializable]
public class WorkerDataBlockHeadersUpdatedEventArgs : System.EventArgs
{
    public WorkerDataBlockHeadersUpdatedEventArgs(Guid workerId, ICollection<DataBlockModel> dataBlockHeaders)
    {
        WorkerId = workerId;
        DataBlockHeaders = dataBlockHeaders;
    }

    public Guid WorkerId { get; }

    public ICollection<DataBlockModel> DataBlockHeaders { get; }
}
