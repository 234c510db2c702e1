/*
 * Declares the read-log-sync-point command, binding its request and response types to the
 * ReadLogSyncPoint command type byte passed to the base.
 */
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadLogSyncPoint;

/// <summary>
///     Read log sync point
/// </summary>
public sealed record ReadLogSyncPointCommand : CommandMessage<ReadLogSyncPointRequest, ReadLogSyncPointResponse>
{
    public ReadLogSyncPointCommand() : base((byte)DeviceCommandType.ReadLogSyncPoint)
    {
    }
}
