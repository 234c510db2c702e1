/*
 * Byte array serializer that delegates reading and writing to the size-prefixed stream helper
 * pair.
 */
using Melnolin.DoseVision2.Devices.Protocol.ExtensionMethods;

namespace Melnolin.DoseVision2.Devices.Protocol.TypeSerializers
{
    /// <summary>
    /// A one-byte length, then the bytes.
    /// </summary>
    public sealed class ByteArrayProtocolTypeSerializer : IProtocolTypeSerializer<byte[]>
    {
        public byte[] DeserializeValue(Stream stream) => stream.ReadSizePrefixedByteArray();

        public void SerializeValue(byte[] value, Stream stream) => stream.WriteSizePrefixedByteArray(value);
    }
}
