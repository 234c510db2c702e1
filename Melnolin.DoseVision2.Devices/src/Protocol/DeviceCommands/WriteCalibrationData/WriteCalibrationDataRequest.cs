/*
 * Carries calibration values for a device: A in µSv/h, B in µSv/h * counts per second, U in
 * seconds, and a rated range counted in steps of 10 nSv/h. Read and Write pass each field through
 * ProtocolTypeSerialization in one fixed order, and ToString builds its text from PrintMembers.
 */
using System.IO;
using System.Text;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.TypeSerializers;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.WriteCalibrationData
{
    /// <summary>
    /// Calibration data write request.
    /// </summary>
    public sealed record WriteCalibrationDataRequest : Message
    {
        /// <summary>
        /// A value in µSv/h.
        /// </summary>
        public float A_uSv_h { get; set; }

        /// <summary>
        /// B value in µSv/h * counts per second.
        /// </summary>
        public float B_uSv_h_cps { get; set; }

        /// <summary>
        /// U value in seconds.
        /// </summary>
        public float U_s { get; set; }

        /// <summary>
        /// Rated range in units of 10 nSv/h.
        /// </summary>
        public uint RatedRange_10nSv_h { get; set; }

        /// <inheritdoc />
        public override void Read(Stream stream)
        {
            // Fields are read in the same order Write emits them: A, B, U, then the rated range.
            // Changing either order alone would make a written request read back with its values
            // swapped.
            A_uSv_h = ProtocolTypeSerialization.Deserialize<float>(stream);
            B_uSv_h_cps = ProtocolTypeSerialization.Deserialize<float>(stream);
            U_s = ProtocolTypeSerialization.Deserialize<float>(stream);
            RatedRange_10nSv_h = ProtocolTypeSerialization.Deserialize<uint>(stream);
        }

        /// <inheritdoc />
        public override void Write(Stream stream)
        {
            // Mirrors Read field for field, so a new field must be added at the same position in
            // both methods.
            ProtocolTypeSerialization.Serialize(A_uSv_h, stream);
            ProtocolTypeSerialization.Serialize(B_uSv_h_cps, stream);
            ProtocolTypeSerialization.Serialize(U_s, stream);
            ProtocolTypeSerialization.Serialize(RatedRange_10nSv_h, stream);
        }

        /// <inheritdoc />
        public override string ToString()
        {
            var sb = new StringBuilder();
            _ = sb.Append(nameof(WriteCalibrationDataRequest));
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

            _ = builder.Append(nameof(A_uSv_h));
            _ = builder.Append(" = ");
            // float.ToString() uses the current culture, so the decimal separator in this text can
            // differ between machines.
            _ = builder.Append(A_uSv_h.ToString());

            _ = builder.Append(", ");
            _ = builder.Append(nameof(B_uSv_h_cps));
            _ = builder.Append(" = ");
            _ = builder.Append(B_uSv_h_cps.ToString());

            _ = builder.Append(", ");
            _ = builder.Append(nameof(U_s));
            _ = builder.Append(" = ");
            _ = builder.Append(U_s.ToString());

            _ = builder.Append(", ");
            _ = builder.Append(nameof(RatedRange_10nSv_h));
            _ = builder.Append(" = ");
            // The raw count is printed, not converted: 150 here means 1500 nSv/h, which is 1.5
            // µSv/h.
            _ = builder.Append(RatedRange_10nSv_h.ToString());

            return true;
        }
    }
}
