/*
 * Declares a sensor-read request that adds no fields or overrides to Message, so its body is
 * whatever Message defines.
 */
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadSensors;

public sealed record ReadSensorsRequest : Message
{
}
