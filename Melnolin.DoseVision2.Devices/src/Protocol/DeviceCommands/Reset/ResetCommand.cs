/*
 * Declares the reset command message, tying it to its request and response record types.
 */
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Reset
{
    public sealed record ResetCommand : CommandMessage<ResetRequest, ResetResponse>
    {
        /// <summary>
        /// Passes the Reset enum value, narrowed to a byte, to the base.
        /// </summary>
        public ResetCommand()
            : base((byte)DeviceCommandType.Reset)
        {
        }
    }
}
