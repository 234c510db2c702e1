/*
 * Defines the FillScreen command message, tying FillScreenRequest and FillScreenResponse to the
 * FillScreen command code byte.
 */
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.FillScreen
{
    public sealed record FillScreenCommand : CommandMessage<FillScreenRequest, FillScreenResponse>
    {
        public FillScreenCommand() : base((byte)DeviceCommandType.FillScreen)
        {
        }
    }
}
