/*
 * Holds one sensor reply and copies it to and from a stream as a fixed sequence: two unsigned
 * 16-bit values, three signed 16-bit values, then one unsigned 32-bit value. Read and Write walk
 * the properties in the same order, so a reply written by Write reads back field for field.
 */
using System.IO;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.ExtensionMethods;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadSensors
{
    public sealed record ReadSensorsResponse : Message
    {
        public ushort Temperature_uK { get; set; }

        public ushort Humidity_percentx10 { get; set; }

        public short GforceX { get; set; }

        public short GforceY { get; set; }

        public short GforceZ { get; set; }

        public uint CurrentDoseRate_10nSv_h { get; set; }

        public override void Read(Stream stream)
        {
            // The order here must match Write exactly, because nothing in the stream marks where
            // one value ends and the next begins.
            Temperature_uK = stream.ReadUshort();
            Humidity_percentx10 = stream.ReadUshort();
            GforceX = stream.ReadShort();
            GforceY = stream.ReadShort();
            GforceZ = stream.ReadShort();
            CurrentDoseRate_10nSv_h = stream.ReadUint();
        }

        public override void Write(Stream stream)
        {
            stream.WriteUshort(Temperature_uK);
            stream.WriteUshort(Humidity_percentx10);
            stream.WriteShort(GforceX);
            stream.WriteShort(GforceY);
            stream.WriteShort(GforceZ);
            stream.WriteUint(CurrentDoseRate_10nSv_h);
        }
    }
}
