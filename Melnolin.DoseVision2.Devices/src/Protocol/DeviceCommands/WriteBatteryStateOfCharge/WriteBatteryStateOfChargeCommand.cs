/*
 * Declares a command record that binds the battery state-of-charge write request to its response
 * through the generic base.
 */
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.WriteBatteryStateOfCharge;

public sealed record WriteBatteryStateOfChargeCommand : CommandMessage<WriteBatteryStateOfChargeRequest, WriteBatteryStateOfChargeResponse>
{
    /// <summary>
    /// Each instance hands the base this command type's enum value, cast to a byte.
    /// </summary>
    public WriteBatteryStateOfChargeCommand() : base((byte)DeviceCommandType.WriteBatteryStateOfCharge)
    {
    }
}
