/*
 * Declares a stop-charging-logic request message that adds no payload to the base Message.
 */
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.StopChargingLogic;
public sealed record StopChargingLogicRequest : Message
{
    //No Additional Payload.
}
