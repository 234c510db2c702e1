using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.PowerInfo;

/// <summary>
/// This command is used to get the battery voltage for the device 
/// </summary>
public sealed record PowerInfoRequest : Message
{
}
