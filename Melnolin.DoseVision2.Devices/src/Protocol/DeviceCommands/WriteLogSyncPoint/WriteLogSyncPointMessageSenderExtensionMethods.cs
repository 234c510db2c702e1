/*
 * Lets any IMessageSender write a log sync point in one call and get the typed response back.
 */
using System.Threading;
using System.Threading.Tasks;

using Melnolin.DoseVision2.Devices.Connectivity;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.WriteLogSyncPoint
{
    public static class WriteLogSyncPointMessageSenderExtensionMethods
    {
        public static Task<WriteLogSyncPointResponse> WriteLogSyncPoint(this IMessageSender messageSender, WriteLogSyncPointRequest? request = null, CancellationToken cancellationToken = default)
        {
            // A null request is replaced by a new empty one, and the task from Send is returned
            // without awaiting it.
            return messageSender.Send(CommandMessages.WriteLogSyncPoint, request ?? new WriteLogSyncPointRequest(), cancellationToken);
        }
    }
}
