/*
 * Carries a peak dose rate as a 32-bit integer, read from and written to a stream by matching
 * Int32 helpers. It extends Message's printing, hashing and equality with that one value.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadPeakDoseRate
{
    public sealed record ReadPeakDoseRateResponse : Message
    {
        protected override Type EqualityContract => typeof(ReadPeakDoseRateResponse);

        public int PeakDoseRate { get; set; }

        public override void Read(Stream stream)
        {
            PeakDoseRate = stream.ReadInt32();
        }

        public override void Write(Stream stream)
        {
            stream.WriteInt32(PeakDoseRate);
        }

        /// <inheritdoc />
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(nameof(ReadPeakDoseRateResponse));
            builder.Append(" { ");
            if (PrintMembers(builder))
                builder.Append(' ');
            builder.Append('}');
            return builder.ToString();
        }

        protected override bool PrintMembers(StringBuilder builder)
        {
            // The comma is added only when Message printed members first. With no base members and
            // a rate of 42, the output is "ReadPeakDoseRateResponse { PeakDoseRate = 42 }".
            if (base.PrintMembers(builder))
                builder.Append(", ");
            builder.Append(nameof(PeakDoseRate));
            builder.Append(" = ");
            builder.Append(PeakDoseRate);
            return true;
        }

        public override int GetHashCode()
        {
            // An int hashes to its own value, so with a base hash h and a rate of 42 the result is
            // h * -1521134295 + 42.
            return base.GetHashCode() * -1521134295 + EqualityComparer<int>.Default.GetHashCode(PeakDoseRate);
        }

        public bool Equals(ReadPeakDoseRateResponse? other)
        {
            // other is dereferenced only after base.Equals has returned true for it.
            return ReferenceEquals(this, other) || base.Equals(other) && EqualityComparer<int>.Default.Equals(PeakDoseRate, other!.PeakDoseRate);
        }
    }
}
