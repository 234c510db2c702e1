/*
 * Defines the command that reads a single device setting. It pairs ReadDeviceSettingsRequest with
 * ReadDeviceSettingsResponse and tags the message with the ReadDeviceSettings command-type byte
 * passed to the base. It holds no state of its own, so printing, hashing, equality and copying all
 * defer to the base record.
 */
using System.Text;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadDeviceSettings
{
    public sealed record ReadDeviceSettingsCommand : CommandMessage<ReadDeviceSettingsRequest, ReadDeviceSettingsResponse>
    {
        public ReadDeviceSettingsCommand() : base((byte)DeviceCommandType.ReadDeviceSettings)
        {
        }
        
        /// <summary>
        /// Builds "ReadDeviceSettingsCommand { ... }". The space before the closing brace is added
        /// only when the base printed members, so an empty base yields "ReadDeviceSettingsCommand {
        /// }".
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(nameof(ReadDeviceSettingsCommand));
            builder.Append(" { ");
            if (this.PrintMembers(builder))
                builder.Append(' ');
            builder.Append('}');
            return builder.ToString();
        }

        protected override bool PrintMembers(StringBuilder builder) => base.PrintMembers(builder);

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public bool Equals(ReadDeviceSettingsCommand? other)
        {
            return (object) this == (object) other || base.Equals(other);
        }

        /// <summary>
        /// Used by record `with` expressions to clone an instance; all copied state lives in the
        /// base.
        /// </summary>
        private ReadDeviceSettingsCommand(ReadDeviceSettingsCommand original)
          : base(original)
        {
        }
    }
}
