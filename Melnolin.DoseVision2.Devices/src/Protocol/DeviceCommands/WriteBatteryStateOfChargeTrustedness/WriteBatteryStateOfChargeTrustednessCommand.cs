/*
 * Declares a sealed command record whose generic arguments pair the battery state-of-charge
 * trustedness write request with its matching response type.
 */
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.WriteBatteryStateOfChargeTrustedness;

public sealed record WriteBatteryStateOfChargeTrustednessCommand
    : CommandMessage<WriteBatteryStateOfChargeTrustednessRequest, WriteBatteryStateOfChargeTrustednessResponse>
{
    /// <summary>
    /// With no parameters, the constructor always passes the same byte-cast enum value to the base.
    /// </summary>
    public WriteBatteryStateOfChargeTrustednessCommand() : base((byte)DeviceCommandType.WriteBatteryStateOfChargeTrustedness)
    {
    }
}
