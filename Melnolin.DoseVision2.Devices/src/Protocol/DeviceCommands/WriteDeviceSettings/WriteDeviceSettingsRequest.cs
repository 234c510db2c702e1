/*
 * Encodes a device-setting write as a setting identifier followed by an unsigned 32-bit value, and
 * decodes them in that same order.
 */
using System.IO;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.Enums;
using Melnolin.DoseVision2.Devices.Protocol.TypeSerializers;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.WriteDeviceSettings;

public sealed record WriteDeviceSettingsRequest : Message
{
    public DeviceSetting Setting { get; set; }
    
    public uint Value { get; set; }
    
    public override void Read(Stream stream)
    {
        // Read must follow Write's order, enum first and then the uint, because the stream is
        // consumed in sequence.
        Setting = stream.ReadEnum<DeviceSetting>();
        Value = stream.ReadUint();
    }

    public override void Write(Stream stream)
    {
        stream.WriteEnum(Setting);
        stream.WriteUint(Value);
    }
}
