/*
 * Declares the end-firmware-update command: a record bound to its request and response types,
 * created with a fixed command byte and rendered as "EndFirmwareUpdateCommand { ... }" from the
 * base record's members.
 */
using System;
using System.Text;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands;

namespace Melnolin.DoseVision2.Devices.Protocol.Obsolete.DeviceCommands.EndFirmwareUpdate
{
    [Obsolete]
    public sealed record EndFirmwareUpdateCommand : CommandMessage<EndFirmwareUpdateRequest, EndFirmwareUpdateResponse> 
    {
        /// <summary>
        /// The command byte comes from DeviceCommandType.EndFirmwareUpdate, cast to byte for the
        /// base.
        /// </summary>
        public EndFirmwareUpdateCommand()
            : base((byte)DeviceCommandType.EndFirmwareUpdate)
        {
        }

        protected override bool PrintMembers(StringBuilder builder)
        {
            return base.PrintMembers(builder);
        }

        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.Append(nameof(EndFirmwareUpdateCommand));
            builder.Append(" { ");
            // If the base printed members, a space separates them from the closing brace.
            if (PrintMembers(builder))
            {
                builder.Append(' ');
            }
            builder.Append('}');
            return builder.ToString();
        }
    }
}
