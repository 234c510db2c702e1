using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.StopCharging;
/// <summary>
/// Neither request nor reply carries fields beyond what Message defines.
/// </summary>
public sealed record StopChargingRequest : Message
{
    //No Additional Payload.
}

public sealed record StopChargingResponse : Message
{
    //No Additional Payload.
}
