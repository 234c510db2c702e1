/*
 * Carries the obsolete reply to a data-block read: a block Index, an Offset, a NumberOfBytes count
 * and the raw Bytes themselves. On the wire the three counts come first, followed by the bytes
 * with no length prefix of their own, so NumberOfBytes is what tells Read how many bytes to take.
 * Text, equality and hashing cover all four fields after Message's part, with Bytes compared and
 * hashed by reference.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.ExtensionMethods;

namespace Melnolin.DoseVision2.Devices.Protocol.Obsolete.DeviceCommands.ReadDataBlockBytes
{
    [Obsolete]
    public sealed record ReadDataBlockBytesResponse : Message
    {
        #region Fields

        private uint index;
        private uint offset;
        private uint number_of_bytes;
        private byte[]? bytes;

        #endregion

        #region Properties

        public uint Index { get => index; set => index = value; }
        public uint Offset { get => offset; set => offset = value; }
        public uint NumberOfBytes { get => number_of_bytes; set => number_of_bytes = value; }
        public byte[]? Bytes { get => bytes; set => bytes = value; }

        #endregion

        public override void Read(Stream stream)
        {
            Index = stream.ReadUint();
            Offset = stream.ReadUint();
            NumberOfBytes = stream.ReadUint();

            // Bytes are pulled one at a time into a MemoryStream and copied out with ToArray, so
            // Bytes ends up with exactly NumberOfBytes entries. With a count of 0 it becomes an
            // empty array, not null.
            using (MemoryStream buffer = new MemoryStream())
            {
                for (uint i = 0; i < NumberOfBytes; i++)
                {
                    buffer.WriteByte(stream.ReadUInt8());
                }
                Bytes = buffer.ToArray();
            }
        }

        public override void Write(Stream stream)
        {
            stream.WriteUint(Index);
            stream.WriteUint(Offset);
            stream.WriteUint(NumberOfBytes);

            // NumberOfBytes and Bytes are written independently, so the message reads back the
            // same only when NumberOfBytes equals Bytes.Length. A null Bytes writes just the three
            // counts.
            if (Bytes != null)
            {
                for (int i = 0; i < Bytes.Length; i++)
                {
                    stream.WriteByte(Bytes[i]);
                }
            }
        }

        #region Object overrides

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("ReadDataBlockBytesResponse");
            builder.Append(" { ");
            if (PrintMembers(builder))
            {
                builder.Append(' ');
            }
            builder.Append('}');
            return builder.ToString();
        }

        protected override bool PrintMembers(StringBuilder builder)
        {
            if (base.PrintMembers(builder))
            {
                builder.Append(", ");
            }
            builder.Append("Index = ");
            builder.Append(Index.ToString());
            builder.Append(", Offset = ");
            builder.Append(Offset.ToString());
            builder.Append(", NumberOfBytes = ");
            builder.Append(NumberOfBytes.ToString());
            builder.Append(", Bytes = ");
            // The array is appended through the object overload, which prints the type name
            // System.Byte[] rather than the contents. It appends nothing when Bytes is null.
            builder.Append(Bytes);
            return true;
        }

        public override int GetHashCode()
        {
            int num = base.GetHashCode();
            num = (num * -1521134295) + EqualityComparer<uint>.Default.GetHashCode(index);
            num = (num * -1521134295) + EqualityComparer<uint>.Default.GetHashCode(offset);
            num = (num * -1521134295) + EqualityComparer<uint>.Default.GetHashCode(number_of_bytes);
            // EqualityComparer<byte[]>.Default works by reference. Two responses holding the same
            // contents in different arrays are therefore unequal in Equals and will likely hash
            // apart.
            return (num * -1521134295) + EqualityComparer<byte[]>.Default.GetHashCode(bytes);
        }

        public bool Equals(ReadDataBlockBytesResponse? other)
        {
            return (object)this == other || 
                (base.Equals(other) &&
                EqualityComparer<uint>.Default.Equals(index, other.index) &&
                EqualityComparer<uint>.Default.Equals(offset, other.offset) &&
                EqualityComparer<uint>.Default.Equals(number_of_bytes, other.number_of_bytes) &&
                EqualityComparer<byte[]>.Default.Equals(bytes, other.bytes));
        }

        private ReadDataBlockBytesResponse(ReadDataBlockBytesResponse original)
           : base(original)
        {
            this.index = original.index;
            this.offset = original.offset;
            this.number_of_bytes = original.number_of_bytes;
            // The array reference is shared, not cloned. A with-copy and its original see each
            // other's changes to the byte contents, and they still compare equal.
            this.bytes = original.bytes;
        }

        public ReadDataBlockBytesResponse()
        {
        }
        #endregion
    }
}
