using Melnolin.DoseVision2.Devices.Protocol.ExtensionMethods;

namespace Melnolin.DoseVision2.Devices.Protocol.TypeSerializers
{
    /// <summary>
    /// 4-byte IEEE single, in the byte order of BitConverter like the integer serializers.
    /// </summary>
    public sealed class FloatProtocolTypeSerializer : IProtocolTypeSerializer<float>
    {
        public float DeserializeValue(Stream stream) => BitConverter.ToSingle(stream.Read(4));

        public void SerializeValue(float value, Stream stream) => stream.Write(BitConverter.GetBytes(value));
    }
}
