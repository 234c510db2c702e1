/*
 * Decodes and encodes the device-setting response as a setting identifier followed by an unsigned
 * 32-bit value, with the enum passed through the shared type-serialization helper.
 */
using System.IO;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.Enums;
using Melnolin.DoseVision2.Devices.Protocol.TypeSerializers;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.WriteDeviceSettings;

public sealed record WriteDeviceSettingsResponse : Message
{
    public DeviceSetting Setting { get; set; }
    
    public uint Value { get; set; }
    
    public override void Read(Stream stream)
    {
        // Reads the setting before the value, matching the field order that Write emits.
        Setting = ProtocolTypeSerialization.Deserialize<DeviceSetting>(stream);
        Value = stream.ReadUint();
    }

    public override void Write(Stream stream)
    {
        ProtocolTypeSerialization.Serialize(Setting, stream);
        stream.WriteUint(Value);
    }
}
