/*
 * Binds the WriteUser request and response types to the WriteUser command byte for the message
 * layer.
 */
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.WriteUser;

public sealed record WriteUserCommand : CommandMessage<WriteUserRequest, WriteUserResponse>
{
    public WriteUserCommand() : base((byte)DeviceCommandType.WriteUser)
    {
    }
}
