using Melnolin.DoseVision2.Devices.Protocol.ExtensionMethods;
using Melnolin.DoseVision2.Devices.Protocol.Types;

namespace Melnolin.DoseVision2.Devices.Protocol.TypeSerializers
{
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
}
