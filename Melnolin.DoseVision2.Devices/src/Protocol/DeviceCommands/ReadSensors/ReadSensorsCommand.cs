/*
 * Declares the read-sensors command, binding its request and response types to the ReadSensors
 * command code.
 */
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadSensors;

public sealed record ReadSensorsCommand() :
  CommandMessage<ReadSensorsRequest, ReadSensorsResponse>((byte)DeviceCommandType.ReadSensors);
