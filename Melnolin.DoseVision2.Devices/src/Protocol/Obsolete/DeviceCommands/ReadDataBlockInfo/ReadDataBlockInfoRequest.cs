/*
 * Carries one unsigned index that Write puts on a stream and Read takes back, with no other
 * content.
 */
using System;
using System.IO;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.Obsolete.DeviceCommands.ReadDataBlockInfo
{
    [Obsolete]
    public sealed record ReadDataBlockInfoRequest : Message
    {
        private uint _index;

        public uint Index
        {
            get { return _index; }
            set { _index = value; }
        }

        public override void Read(Stream stream)
        {
            // Mirrors Write: one unsigned value and nothing else.
            Index = stream.ReadUint();
        }

        public override void Write(Stream stream)
        {
            stream.WriteUint(Index);
        }
    }
}
