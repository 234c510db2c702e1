using Melnolin.DoseVision2.Devices.EventLogs;
using Melnolin.DoseVision2.Devices.Protocol.ExtensionMethods;
using Melnolin.DoseVision2.Devices.Protocol.Types;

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

    public sealed class BooleanProtocolTypeSerializer : IProtocolTypeSerializer<bool>
    {
        public bool DeserializeValue(Stream stream) => stream.ReadBool();

        public void SerializeValue(bool value, Stream stream) => stream.WriteBool(value);
    }

    public sealed class ByteProtocolTypeSerializer : IProtocolTypeSerializer<byte>
    {
        public byte DeserializeValue(Stream stream) => stream.ReadUInt8();

        public void SerializeValue(byte value, Stream stream) => stream.WriteUInt8(value);
    }

    /// <summary>
    /// A one-byte length, then the bytes.
    /// </summary>
    public sealed class ByteArrayProtocolTypeSerializer : IProtocolTypeSerializer<byte[]>
    {
        public byte[] DeserializeValue(Stream stream) => stream.ReadSizePrefixedByteArray();

        public void SerializeValue(byte[] value, Stream stream) => stream.WriteSizePrefixedByteArray(value);
    }

    /// <summary>
    /// Major and minor as two u32, the layout BeginFirmwareUpdateResponse reads by hand.
    /// </summary>
    public sealed class FirmwareVersionProtocolTypeSerializer : IProtocolTypeSerializer<FirmwareVersion>
    {
        public FirmwareVersion DeserializeValue(Stream stream) =>
            new((byte)stream.ReadUInt32(), (byte)stream.ReadUInt32(), 0);

        public void SerializeValue(FirmwareVersion value, Stream stream)
        {
            stream.WriteUInt32(value.Major);
            stream.WriteUInt32(value.Minor);
        }
    }

    /// <summary>
    /// The entry type byte of an event log entry.
    /// </summary>
    public sealed class DeviceEventLogEntryTypeSerializer : IProtocolTypeSerializer<DeviceEventLogEntryType>
    {
        public DeviceEventLogEntryType DeserializeValue(Stream stream) => (DeviceEventLogEntryType)stream.ReadUInt8();

        public void SerializeValue(DeviceEventLogEntryType value, Stream stream) => stream.WriteUInt8((byte)value);
    }
}
