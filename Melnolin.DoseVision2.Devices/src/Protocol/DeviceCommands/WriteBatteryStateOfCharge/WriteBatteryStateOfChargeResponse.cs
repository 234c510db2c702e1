/*
 * A response with no fields of its own: it declares no Read or Write. Its ToString shows only what
 * the inherited PrintMembers adds, giving "WriteBatteryStateOfChargeResponse { }" when that adds
 * nothing.
 */
using System.Text;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.WriteBatteryStateOfCharge
{
    /// <summary>
    /// Represents the write Response for the battery state of charge.
    /// </summary>
    public sealed record WriteBatteryStateOfChargeResponse : Message
    {
        /// <inheritdoc />
        public override string ToString()
        {
            var sb = new StringBuilder();
            _ = sb.Append(nameof(WriteBatteryStateOfChargeResponse));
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
