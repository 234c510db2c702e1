/*
 * Defines the DrawPixels command message, binding DrawPixelsRequest and DrawPixelsResponse to the
 * DrawPixels command code byte.
 */
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.DrawPixels
{
    public sealed record DrawPixelsCommand : CommandMessage<DrawPixelsRequest, DrawPixelsResponse>
    {
        public DrawPixelsCommand() : base((byte)DeviceCommandType.DrawPixels) {}
    }
}
