/*
 * Builds the read-battery-level command, which ties the serial battery request and response types
 * to a fixed command byte and prints its type name followed by the base record's members in
 * braces.
 */
using System;
using System.Text;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands;

namespace Melnolin.DoseVision2.Devices.Protocol.Obsolete.DeviceCommands.ReadBatteryLevel
{
    [Obsolete]
    public sealed record ReadBatteryLevelCommand : CommandMessage<SerialReadBatteryLevelRequest, SerialReadBatteryLevelResponse>
    {
        /// <summary>
        /// Every instance is created with the ReadBatteryLevel command byte and takes no other
        /// input.
        /// </summary>
        public ReadBatteryLevelCommand()
            : base((byte)DeviceCommandType.ReadBatteryLevel)
        {
        }

        protected override bool PrintMembers( StringBuilder builder )
        {
            return base.PrintMembers(builder);
        }

        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.Append(nameof(ReadBatteryLevelCommand));
            builder.Append(" { ");
            // With no base members this yields "ReadBatteryLevelCommand { }", and with members a
            // space before "}".
            if (PrintMembers(builder))
            {
                builder.Append(' ');
            }
            builder.Append('}');
            return builder.ToString();
        }
    }
}
