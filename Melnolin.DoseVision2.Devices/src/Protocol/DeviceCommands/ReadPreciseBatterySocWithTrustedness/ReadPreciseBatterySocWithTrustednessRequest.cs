/*
 * Request record with no fields of its own; ToString, PrintMembers, GetHashCode and Equals each
 * pass through to Message and add nothing.
 */
using System;
using System.Text;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadPreciseBatterySocWithTrustedness
{
    public sealed record ReadPreciseBatterySocWithTrustednessRequest : Message
    {
        protected override Type EqualityContract => typeof(ReadPreciseBatterySocWithTrustednessRequest);

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(nameof(ReadPreciseBatterySocWithTrustednessRequest));
            builder.Append(" { ");
            // Produces "ReadPreciseBatterySocWithTrustednessRequest { }" when the base has nothing
            // to print, and appends a space before the brace when it does.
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

        public bool Equals(ReadPreciseBatterySocWithTrustednessRequest? other)
        {
            // Reference equality answers at once; otherwise the result is whatever Message's
            // Equals decides.
            return ReferenceEquals(this, other) || base.Equals(other);
        }
    }
}
