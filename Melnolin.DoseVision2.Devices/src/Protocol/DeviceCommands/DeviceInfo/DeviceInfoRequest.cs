using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.DeviceInfo;

/// <summary>
/// C:13h. Device Information Request
/// </summary>
public sealed record DeviceInfoRequest : Message
{
}
