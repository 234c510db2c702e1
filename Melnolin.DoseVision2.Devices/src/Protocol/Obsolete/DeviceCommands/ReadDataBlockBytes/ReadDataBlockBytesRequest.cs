/*
 * Carries three unsigned values, an index, an offset and a byte count, and moves them to and from
 * a stream in one fixed order, so a message written with Write is restored field for field by
 * Read.
 */
using System;
using System.IO;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.Obsolete.DeviceCommands.ReadDataBlockBytes
{
    [Obsolete]
    public sealed record ReadDataBlockBytesRequest : Message
    {
        private uint _index;
        private uint _offset;
        private uint _numberOfBytes;

        public uint Index
        {
            get { return _index; }
            set { _index = value; }
        }

        public uint Offset
        {
            get { return _offset; }
            set { _offset = value; }
        }

        public uint NumberOfBytes
        {
            get { return _numberOfBytes; }
            set { _numberOfBytes = value; }
        }

        public override void Read(Stream stream)
        {
            // Read takes the fields in the same order Write emits them, and reordering either
            // method breaks that round trip.
            Index = stream.ReadUint();
            Offset = stream.ReadUint();
            NumberOfBytes = stream.ReadUint();
        }

        public override void Write(Stream stream)
        {
            stream.WriteUint(Index);
            stream.WriteUint(Offset);
            stream.WriteUint(NumberOfBytes);
        }
    }
}
