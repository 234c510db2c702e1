/*
 * Response message with no fields, so it reads and writes nothing.
 */
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ClearAllMemory;

public sealed record ClearAllMemoryResponse : Message
{
}
