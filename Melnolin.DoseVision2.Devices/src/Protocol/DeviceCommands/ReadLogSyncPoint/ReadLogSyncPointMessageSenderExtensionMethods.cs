/*
 * Exposes the read-log-sync-point exchange as an extension on any IMessageSender. It sends a new
 * ReadLogSyncPointRequest with the shared ReadLogSyncPoint command and returns the sender's task
 * without awaiting it, so the caller receives the full response.
 */
using Melnolin.DoseVision2.Devices.Connectivity;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadLogSyncPoint;

/// <summary>
/// Message sender extension methods for reading log sync point
/// </summary>
public static class ReadLogSyncPointMessageSenderExtensionMethods
{
    public static Task<ReadLogSyncPointResponse> ReadLogSyncPoint(this IMessageSender messageSender,
        CancellationToken cancellationToken = default)
    {
        return messageSender.Send<ReadLogSyncPointRequest, ReadLogSyncPointResponse>(
            CommandMessages.ReadLogSyncPoint,
            new ReadLogSyncPointRequest(),
            cancellationToken);
    }
}
