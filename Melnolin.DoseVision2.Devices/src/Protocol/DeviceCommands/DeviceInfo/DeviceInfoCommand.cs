/*
 * Defines the device-info command as a command message pairing DeviceInfoRequest with
 * DeviceInfoResponse.
 */
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.DeviceInfo;

public sealed record DeviceInfoCommand :
    CommandMessage<DeviceInfoRequest, DeviceInfoResponse>
{
    /// <summary>
    /// Passes DeviceCommandType.DeviceInfo, cast to a byte, to the base constructor.
    /// </summary>
    public DeviceInfoCommand() : base((byte) DeviceCommandType.DeviceInfo)
    {
    }
}
