/*
 * Defines the begin-firmware-update command as a record that pairs its request and response types
 * with a fixed command byte from DeviceCommandType, and prints itself in the "Name { members }"
 * form.
 */
using System;
using System.Text;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands;

namespace Melnolin.DoseVision2.Devices.Protocol.Obsolete.DeviceCommands.BeginFirmwareUpdate
{
    [Obsolete]
    public sealed record BeginFirmwareUpdateCommand
        : CommandMessage<BeginFirmwareUpdateRequest, BeginFirmwareUpdateResponse>
    {
        /// <summary>
        /// Every instance carries the same command byte, so the constructor takes no arguments.
        /// </summary>
        public BeginFirmwareUpdateCommand()
            : base((byte)DeviceCommandType.BeginFirmwareUpdate)
        {
        }

        protected override bool PrintMembers(StringBuilder builder)
        {
            return base.PrintMembers(builder);
        }

        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.Append(nameof(BeginFirmwareUpdateCommand));
            builder.Append(" { ");
            // The trailing space is added only when the base wrote members, so an empty one prints
            // "BeginFirmwareUpdateCommand { }".
            if (PrintMembers(builder))
            {
                builder.Append(' ');
            }
            builder.Append('}');
            return builder.ToString();
        }
    }
}
