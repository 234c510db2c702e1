/*
 * Holds one unsigned count and moves it to and from a stream, with Read taking back the single
 * value that Write puts out.
 */
using System;
using System.IO;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.Obsolete.DeviceCommands.ReadDataBlockCount
{
    [Obsolete]
    public sealed record ReadDataBlockCountResponse : Message
    {
        private uint _count;

        public uint Count
        {
            get { return _count; }
            set { _count = value; }
        }

        public override void Read(Stream stream)
        {
            // One unsigned value is the whole body this type reads and writes.
            Count = stream.ReadUint();
        }

        public override void Write(Stream stream)
        {
            stream.WriteUint(Count);
        }
    }
}
