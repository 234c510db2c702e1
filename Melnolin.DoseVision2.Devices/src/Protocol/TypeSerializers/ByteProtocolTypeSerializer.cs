/*
 * Reads and writes one unsigned byte on a protocol stream through the ReadUInt8 and WriteUInt8
 * extensions, unchanged.
 */
using Melnolin.DoseVision2.Devices.Protocol.ExtensionMethods;

namespace Melnolin.DoseVision2.Devices.Protocol.TypeSerializers
{
    public sealed class ByteProtocolTypeSerializer : IProtocolTypeSerializer<byte>
    {
        public byte DeserializeValue(Stream stream) => stream.ReadUInt8();

        public void SerializeValue(byte value, Stream stream) => stream.WriteUInt8(value);
    }
}
