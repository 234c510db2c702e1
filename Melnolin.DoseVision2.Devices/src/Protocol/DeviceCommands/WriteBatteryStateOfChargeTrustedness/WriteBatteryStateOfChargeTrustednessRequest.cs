/*
 * Carries one flag telling a device whether its battery state of charge is to be trusted. Write
 * sends just that bool, and ToString renders it through PrintMembers as a name = value pair.
 */
using System.IO;
using System.Text;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.WriteBatteryStateOfChargeTrustedness
{
    /// <summary>
    /// Represents the write request for the battery state of charge trustedness.
    /// </summary>
    public sealed record WriteBatteryStateOfChargeTrustednessRequest : Message
    {
        /// <summary>
        /// Gets or sets whether the charge is trusted.
        /// </summary>
        public bool IsTrusted { get; set; }

        /// <inheritdoc />
        public override void Write(Stream stream)
        {
            // The flag is the only thing this request writes, and its byte form is left to
            // WriteBool.
            stream.WriteBool(IsTrusted);
        }

        /// <inheritdoc />
        public override string ToString()
        {
            var sb = new StringBuilder();
            _ = sb.Append(nameof(WriteBatteryStateOfChargeTrustednessRequest));
            _ = sb.Append(" { ");
            if (PrintMembers(sb))
            {
                _ = sb.Append(' ');
            }

            _ = sb.Append('}');

            return sb.ToString();
        }

        /// <inheritdoc />
        protected override bool PrintMembers(StringBuilder builder)
        {
            // A separator goes in only when the base has already appended members, so the text
            // never starts with a comma.
            if (base.PrintMembers(builder))
            {
                _ = builder.Append(", ");
            }

            _ = builder.Append(nameof(IsTrusted));
            _ = builder.Append(" = ");
            _ = builder.Append(IsTrusted.ToString());

            return true;
        }
    }
}
