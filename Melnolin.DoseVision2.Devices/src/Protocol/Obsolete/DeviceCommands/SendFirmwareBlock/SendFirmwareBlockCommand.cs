/*
 * Defines an obsolete command that pairs the firmware block request with its response type and
 * identifies them by the SendFirmwareBlock command byte.
 */
using System;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands;

namespace Melnolin.DoseVision2.Devices.Protocol.Obsolete.DeviceCommands.SendFirmwareBlock
{
    [Obsolete]
    public sealed record SendFirmwareBlockCommand : CommandMessage<SendFirmwareBlockRequest, SendFirmwareBlockResponse>
    {
        /// <summary>
        /// The enum member is cast to byte because the base constructor receives the command
        /// identifier as a byte.
        /// </summary>
        public SendFirmwareBlockCommand() : base((byte)DeviceCommandType.SendFirmwareBlock)
        {
        }
    }
}
