/*
 * Defines an obsolete command that pairs the unlock-code read request with its response and tags
 * them with a fixed command byte.
 */
using System;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.Obsolete.DeviceCommands.ReadUnlockCode
{
    [Obsolete]
    public sealed record ReadDeviceUnlockCodeCommand : CommandMessage<ReadDeviceUnlockCodeRequest, ReadDeviceUnlockCodeResponse>
    {
        /// <summary>
        /// This command passes a literal byte rather than a DeviceCommandType member.
        /// </summary>
        public ReadDeviceUnlockCodeCommand() : base((byte) 0x21)
        {
        }
    }
}
