/*
 * Carries a reset-behaviour enum value and a flag, serialized one after the other through the enum
 * and bool stream helpers. Read must consume the fields in the order Write emits them, Behavior
 * first and AllowOnDeviceReset second, or the values land in the wrong properties. Printing,
 * hashing and equality extend Message's versions with both fields.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.Enums;
using Melnolin.DoseVision2.Devices.Protocol.TypeSerializers;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadPeakDoseRateResetBehavior
{
    public sealed record ReadPeakDoseRateResetBehaviorResponse : Message
    {
        protected override Type EqualityContract => typeof(ReadPeakDoseRateResetBehaviorResponse);

        public DevicePeakDoseRateResetBehavior Behavior { get; set; }

        public bool AllowOnDeviceReset { get; set; }

        /// <inheritdoc />
        public override void Read(Stream stream)
        {
            Behavior = stream.ReadEnum<DevicePeakDoseRateResetBehavior>();
            AllowOnDeviceReset = stream.ReadBool();
        }

        /// <inheritdoc />
        public override void Write(Stream stream)
        {
            stream.WriteEnum(Behavior);
            stream.WriteBool(AllowOnDeviceReset);
        }

        /// <inheritdoc />
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(nameof(ReadPeakDoseRateResetBehaviorResponse));
            builder.Append(" { ");
            if (PrintMembers(builder))
                builder.Append(' ');
            builder.Append('}');
            return builder.ToString();
        }

        /// <inheritdoc />
        protected override bool PrintMembers(StringBuilder builder)
        {
            // Fields print in declaration order after any base members. The enum is appended
            // through its ToString, which gives its name, or its number if undefined. The bool
            // prints as True or False.
            if (base.PrintMembers(builder))
                builder.Append(", ");
            builder.Append(nameof(Behavior));
            builder.Append(" = ");
            builder.Append(Behavior);
            builder.Append(", ");
            builder.Append(nameof(AllowOnDeviceReset));
            builder.Append(" = ");
            builder.Append(AllowOnDeviceReset);
            return true;
        }

        public override int GetHashCode()
        {
            // Folds the base hash, then Behavior, then AllowOnDeviceReset, each time multiplying
            // the running value by -1521134295 before adding the next field's hash.
            return (base.GetHashCode() * -1521134295 + EqualityComparer<DevicePeakDoseRateResetBehavior>.Default.GetHashCode(Behavior)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(AllowOnDeviceReset);
        }

        public bool Equals(ReadPeakDoseRateResetBehaviorResponse? other)
        {
            // Both fields must match in addition to base equality, and other is only dereferenced
            // once base.Equals has succeeded.
            return ReferenceEquals(this, other) || base.Equals(other) && EqualityComparer<DevicePeakDoseRateResetBehavior>.Default.Equals(Behavior, other!.Behavior) && EqualityComparer<bool>.Default.Equals(AllowOnDeviceReset, other.AllowOnDeviceReset);
        }
    }
}
