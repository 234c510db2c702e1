using System.IO;
using System.Text;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.Enums;
using Melnolin.DoseVision2.Devices.Protocol.TypeSerializers;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.WriteAccumulateDoseResetBehavior
{
    /// <summary>
    /// The request to write accumulated dose reset behavior.
    /// </summary>
    public sealed record WriteAccumulateDoseResetBehaviorRequest : Message
    {
        /// <summary>
        /// Gets or sets the accumulated dose reset behavior.
        /// </summary>
        public DeviceAccumulatedDoseResetBehavior Behavior { get; set; }

        /// <summary>
        /// Gets or sets whether to allow restarting the accumulation calculations on the device, e.g. when altering the behavior to reset on change of sign.
        /// </summary>
        public bool AllowOnDeviceReset { get; set; }

        /// <inheritdoc />
        public override void Read(Stream stream)
        {
            // The behavior is read before the flag, mirroring Write. The enum's width on the wire
            // is set by ReadEnum/WriteEnum, so both sides must agree.
            Behavior = stream.ReadEnum<DeviceAccumulatedDoseResetBehavior>();
            AllowOnDeviceReset = stream.ReadBool();
        }

        /// <inheritdoc />
        public override void Write(Stream stream)
        {
            // The order must match Read and the device layout: behavior first, then the reset
            // flag.
            stream.WriteEnum(Behavior);
            stream.WriteBool(AllowOnDeviceReset);
        }

        /// <inheritdoc />
        public override string ToString()
        {
            StringBuilder sb = new();
            _ = sb.Append(nameof(WriteAccumulateDoseResetBehaviorRequest));
            _ = sb.Append(" { ");
            // PrintMembers here always returns true, so a space always precedes the closing brace.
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
            // The comma is appended only when base members were printed, keeping the output free
            // of a leading separator.
            if (base.PrintMembers(builder))
            {
                _ = builder.Append(", ");
            }

            _ = builder.Append(nameof(Behavior));
            _ = builder.Append(" = ");
            // Enum.ToString prints the member name for defined values. A value read from the
            // stream that matches no member prints as its number.
            _ = builder.Append(Behavior.ToString());

            _ = builder.Append(", ");
            _ = builder.Append(nameof(AllowOnDeviceReset));
            _ = builder.Append(" = ");
            _ = builder.Append(AllowOnDeviceReset.ToString());

            return true;
        }
    }
}
