/*
 * Binds the PowerInfo request and response types to the PowerInfo command code so senders can
 * issue this query.
 */
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.PowerInfo;

public sealed record PowerInfoCommand
    : CommandMessage<PowerInfoRequest, PowerInfoResponse>
{
    public PowerInfoCommand() : base((byte)DeviceCommandType.PowerInfo)
    {
    }

    /// <summary>
    /// Copy constructor used by with-expressions, letting the base record copy its state.
    /// </summary>
    private PowerInfoCommand(PowerInfoCommand original) : base(original)
    {
    }
}
