using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadUser;

/// <summary>
/// defines the command for reading user information from a PED device.
/// </summary>
public sealed record ReadUserCommand() : CommandMessage<ReadUserRequest, ReadUserResponse>((byte)DeviceCommandType.ReadUser);
