/*
 * Carries a 64-bit unsigned StateOfCharge_µAms value and an IsTrusted flag on the wire: eight
 * bytes through the UInt64 helpers, followed by a single flag byte. Read and Write must keep that
 * order. Printing, hashing and equality build on Message's versions with both fields.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadPreciseBatterySocWithTrustedness
{
    public sealed record ReadPreciseBatterySocWithTrustednessResponse : Message
    {
        protected override Type EqualityContract => typeof(ReadPreciseBatterySocWithTrustednessResponse);

        public ulong StateOfCharge_µAms { get; set; }

        public bool IsTrusted { get; set; }

        /// <inheritdoc />
        public override void Read(Stream stream)
        {
            StateOfCharge_µAms = stream.ReadUInt64();
            // Any non-zero byte counts as trusted, so a received 0x05 becomes true and is written
            // back as 1. Stream.ReadByte returns -1 at end of stream, which also reads as true.
            IsTrusted = stream.ReadByte() != 0;
        }

        /// <inheritdoc />
        public override void Write(Stream stream)
        {
            stream.WriteUInt64(StateOfCharge_µAms);
            // Always writes exactly 1 or 0, whereas Read accepts any non-zero value as true.
            stream.WriteByte(IsTrusted ? (byte)1 : (byte)0);
        }

        /// <inheritdoc />
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(nameof(ReadPreciseBatterySocWithTrustednessResponse));
            builder.Append(" { ");
            if (PrintMembers(builder))
                builder.Append(' ');
            builder.Append('}');
            return builder.ToString();
        }

        /// <inheritdoc />
        protected override bool PrintMembers(StringBuilder builder)
        {
            if (base.PrintMembers(builder))
                builder.Append(", ");
            builder.Append(nameof(StateOfCharge_µAms));
            builder.Append(" = ");
            builder.Append(StateOfCharge_µAms);
            builder.Append(", ");
            builder.Append(nameof(IsTrusted));
            builder.Append(" = ");
            builder.Append(IsTrusted);
            return true;
        }

        public override int GetHashCode()
        {
            // The running hash starts from the base hash, then adds the ulong's hash, then the
            // bool's, multiplying by -1521134295 before each addition.
            return (base.GetHashCode() * -1521134295 + EqualityComparer<ulong>.Default.GetHashCode(StateOfCharge_µAms)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(IsTrusted);
        }

        public bool Equals(ReadPreciseBatterySocWithTrustednessResponse? other)
        {
            // other is dereferenced only after base.Equals returns true, and both the charge value
            // and the flag must then match.
            return ReferenceEquals(this, other) || base.Equals(other) && EqualityComparer<ulong>.Default.Equals(StateOfCharge_µAms, other!.StateOfCharge_µAms) && EqualityComparer<bool>.Default.Equals(IsTrusted, other.IsTrusted);
        }
    }
}
