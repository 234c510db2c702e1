/*
 * Carries a battery state of charge, in µA*ms, to be written to a device. Write puts the single
 * 64-bit value on the stream, and ToString renders it for display through PrintMembers.
 */
using System.IO;
using System.Text;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.WriteBatteryStateOfCharge
{
    /// <summary>
    /// Represents the write request for the battery state of charge.
    /// </summary>
    public sealed record WriteBatteryStateOfChargeRequest : Message
    {
        /// <summary>
        /// Gets or sets the battery state of charge in µA*ms.
        /// </summary>
        public ulong StateOfCharge_µAms { get; set; }

        /// <inheritdoc />
        public override void Write(Stream stream)
        {
            // This value is everything this method writes, so nothing else follows it on the
            // stream from here.
            stream.WriteUInt64(StateOfCharge_µAms);
        }

        /// <inheritdoc />
        public override string ToString()
        {
            var sb = new StringBuilder();
            _ = sb.Append(nameof(WriteBatteryStateOfChargeRequest));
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
            if (base.PrintMembers(builder))
            {
                _ = builder.Append(", ");
            }

            _ = builder.Append(nameof(StateOfCharge_µAms));
            _ = builder.Append(" = ");
            _ = builder.Append(StateOfCharge_µAms.ToString());

            // Always returns true, so ToString adds a space before the closing brace. For example,
            // it gives "WriteBatteryStateOfChargeRequest { StateOfCharge_µAms = 5000 }" when the
            // base adds no members.
            return true;
        }
    }
}
