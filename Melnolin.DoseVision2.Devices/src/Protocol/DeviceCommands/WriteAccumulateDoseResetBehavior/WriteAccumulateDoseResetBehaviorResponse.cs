using System.IO;
using System.Text;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.Enums;
using Melnolin.DoseVision2.Devices.Protocol.TypeSerializers;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.WriteAccumulateDoseResetBehavior
{
    /// <summary>
    /// The response for writing accumulated dose reset behavior.
    /// </summary>
    public sealed record WriteAccumulateDoseResetBehaviorResponse : Message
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
            // The response uses the same layout as the request: behavior enum first, then the
            // reset flag. A changed order in either one misreads the other field.
            Behavior = stream.ReadEnum<DeviceAccumulatedDoseResetBehavior>();

            AllowOnDeviceReset = stream.ReadBool();
        }

        /// <inheritdoc />
        public override void Write(Stream stream)
        {
            // Written in the same order Read consumes it, so a round trip through a stream returns
            // equal values.
            stream.WriteEnum(Behavior);
            stream.WriteBool(AllowOnDeviceReset);
        }

        /// <inheritdoc />
        public override string ToString()
        {
            StringBuilder sb = new();
            _ = sb.Append(nameof(WriteAccumulateDoseResetBehaviorResponse));
            _ = sb.Append(" { ");
            // This override always returns true, so a space always separates the members from the
            // closing brace.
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
            // The separator depends on whether the base record printed anything, so the output
            // never begins with ", ".
            if (base.PrintMembers(builder))
            {
                _ = builder.Append(", ");
            }

            _ = builder.Append(nameof(Behavior));
            _ = builder.Append(" = ");
            // An undefined enum value decoded from the device prints as a number rather than a
            // name.
            _ = builder.Append(Behavior.ToString());
            _ = builder.Append(", ");
            _ = builder.Append(nameof(AllowOnDeviceReset));
            _ = builder.Append(" = ");
            _ = builder.Append(AllowOnDeviceReset.ToString());

            return true;
        }
    }
}
