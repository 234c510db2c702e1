/*
 * Payload-free request record whose printing, hashing and equality all hand off to Message, with
 * this type set as its equality contract.
 */
using System;
using System.Text;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadPeakDoseRateResetBehavior
{
    public sealed record ReadPeakDoseRateResetBehaviorRequest : Message
    {
        protected override Type EqualityContract => typeof(ReadPeakDoseRateResetBehaviorRequest);

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(nameof(ReadPeakDoseRateResetBehaviorRequest));
            builder.Append(" { ");
            // A false result from PrintMembers yields "ReadPeakDoseRateResetBehaviorRequest { }"
            // with no extra space.
            if (PrintMembers(builder))
                builder.Append(' ');
            builder.Append('}');
            return builder.ToString();
        }

        protected override bool PrintMembers(StringBuilder builder)
        {
            return base.PrintMembers(builder);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public bool Equals(ReadPeakDoseRateResetBehaviorRequest? other)
        {
            // Only the same reference, or whatever Message's Equals accepts, counts as equal; no
            // field of this type is compared.
            return ReferenceEquals(this, other) || base.Equals(other);
        }
    }
}
