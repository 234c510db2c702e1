/*
 * Declares the set-brightness command message, tying it to its request and response record types.
 */
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.SetBrightness
{
    public sealed record SetBrightnessCommand : CommandMessage<SetBrightnessRequest, SetBrightnessResponse>
    {
        /// <summary>
        /// Passes the SetBrightness enum value, narrowed to a byte, to the base.
        /// </summary>
        public SetBrightnessCommand()
            : base((byte)DeviceCommandType.SetBrightness)
        {
        }
    }
}
