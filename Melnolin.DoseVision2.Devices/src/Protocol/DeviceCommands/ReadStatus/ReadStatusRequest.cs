/*
 * Declares a status request that adds no fields or overrides to Message.
 */
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadStatus;

public sealed record ReadStatusRequest : Message
{
}
