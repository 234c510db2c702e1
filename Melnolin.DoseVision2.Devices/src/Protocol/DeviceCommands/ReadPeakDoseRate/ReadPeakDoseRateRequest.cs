/*
 * Request record with no payload of its own: printing, hashing and equality all defer to Message,
 * with this type named as the equality contract.
 */
using System;
using System.Text;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadPeakDoseRate
{
    public sealed record ReadPeakDoseRateRequest : Message
    {
        protected override Type EqualityContract => typeof(ReadPeakDoseRateRequest);

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(nameof(ReadPeakDoseRateRequest));
            builder.Append(" { ");
            // If the base prints nothing, the result is "ReadPeakDoseRateRequest { }". Otherwise a
            // space separates the members from the closing brace.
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

        public bool Equals(ReadPeakDoseRateRequest? other)
        {
            // Reference identity short-circuits, and any other case is left to Message's
            // comparison.
            return ReferenceEquals(this, other) || base.Equals(other);
        }
    }
}
