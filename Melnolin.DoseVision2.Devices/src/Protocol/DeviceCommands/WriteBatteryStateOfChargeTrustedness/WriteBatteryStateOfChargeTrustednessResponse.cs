/*
 * The reply to the trustedness write, with no fields of its own. ToString wraps whatever the
 * inherited PrintMembers appends in braces, and yields
 * "WriteBatteryStateOfChargeTrustednessResponse { }" when it appends nothing.
 */
using System.Text;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.WriteBatteryStateOfChargeTrustedness
{
    /// <summary>
    /// Represents the write Response for the battery state of charge trustedness.
    /// </summary>
    public sealed record WriteBatteryStateOfChargeTrustednessResponse : Message
    {
        /// <inheritdoc />
        public override string ToString()
        {
            var sb = new StringBuilder();
            _ = sb.Append(nameof(WriteBatteryStateOfChargeTrustednessResponse));
            _ = sb.Append(" { ");
            if (PrintMembers(sb))
            {
                _ = sb.Append(' ');
            }

            _ = sb.Append('}');

            return sb.ToString();
        }
    }
}
