/*
 * The reply to a calibration data write, with no fields, Read or Write of its own. ToString shows
 * only what the inherited PrintMembers adds, e.g. "WriteCalibrationDataResponse { }" when that is
 * nothing.
 */
using System.Text;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.WriteCalibrationData
{
    /// <summary>
    /// Calibration data write response.
    /// </summary>
    public sealed record WriteCalibrationDataResponse : Message
    {
        /// <inheritdoc />
        public override string ToString()
        {
            var sb = new StringBuilder();
            _ = sb.Append(nameof(WriteCalibrationDataResponse));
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
