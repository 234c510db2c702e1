/*
 * Declares the read-status command, binding its request and response types to the ReadStatus
 * command code.
 */
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadStatus;

public sealed record ReadStatusCommand()
  : CommandMessage<ReadStatusRequest, ReadStatusResponse>((byte)DeviceCommandType.ReadStatus);
