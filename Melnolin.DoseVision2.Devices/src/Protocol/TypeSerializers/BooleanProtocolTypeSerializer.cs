/*
 * Serializes bool as one byte: writes 0 or 1, and reads any non-zero byte as true.
 */
using Melnolin.DoseVision2.Devices.Protocol.ExtensionMethods;

namespace Melnolin.DoseVision2.Devices.Protocol.TypeSerializers
{
    public sealed class BooleanProtocolTypeSerializer : IProtocolTypeSerializer<bool>
    {
        public bool DeserializeValue(Stream stream) => stream.ReadBool();

        public void SerializeValue(bool value, Stream stream) => stream.WriteBool(value);
    }
}
