/*
 * Holds three unsigned values and a flag and moves them to and from a stream in the order index,
 * id, size, flag; Read and Write list the fields in that same sequence, so a written message reads
 * back unchanged.
 */
using System;
using System.IO;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.Obsolete.DeviceCommands.ReadDataBlockInfo
{
    [Obsolete]
    public sealed record ReadDataBlockInfoResponse : Message
    {
        private uint _index;
        private uint _id;
        private uint _size;
        private bool _synchronised;

        public uint Index
        {
            get { return _index; }
            set { _index = value; }
        }

        public uint Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public uint Size
        {
            get { return _size; }
            set { _size = value; }
        }

        public bool Synchronised
        {
            get { return _synchronised; }
            set { _synchronised = value; }
        }

        public override void Read(Stream stream)
        {
            Index = stream.ReadUint();
            Id = stream.ReadUint();
            Size = stream.ReadUint();
            // The flag is taken last, as in Write, so any new field must go in the same place in
            // both methods to keep the layout aligned.
            Synchronised = stream.ReadBool();
        }

        public override void Write(Stream stream)
        {
            stream.WriteUint(Index);
            stream.WriteUint(Id);
            stream.WriteUint(Size);
            stream.WriteBool(Synchronised);
        }
    }
}
