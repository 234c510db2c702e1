using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.DrawPixels;

/// <summary>
/// C:35h. Draw Pixels Response
/// </summary>
public sealed record DrawPixelsResponse : Message
{
}
