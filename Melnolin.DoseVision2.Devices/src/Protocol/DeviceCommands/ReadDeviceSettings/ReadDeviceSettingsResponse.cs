/*
 * Carries the device's answer for one setting: the setting identifier, then its value as an
 * unsigned 32-bit integer. Write sends the setting and then the value, and Read takes them back in
 * that same order, so the two methods must change together if the layout changes. Equality,
 * hashing and text output cover both fields after the Message base.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.Enums;
using Melnolin.DoseVision2.Devices.Protocol.TypeSerializers;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadDeviceSettings;

public sealed record ReadDeviceSettingsResponse: Message
{
    public DeviceSetting Setting { get; set; }

    public uint Value { get; set; }

    // ReSharper disable once NotNullMemberIsNotInitialized
    private ReadDeviceSettingsResponse(ReadDeviceSettingsResponse original) : base(original) // Copy constructor
    {
        Setting = original.Setting;
        Value = original.Value;
    }

    public ReadDeviceSettingsResponse() // Default constructor
    {
    }

    public override void Read(Stream stream)
    {
        Setting = ProtocolTypeSerialization.Deserialize<DeviceSetting>(stream);
        // The value follows the setting in the stream, so reading it first would misalign every
        // later byte.
        Value = stream.ReadUint();
    }

    public override void Write(Stream stream)
    {
        ProtocolTypeSerialization.Serialize(Setting, stream);
        stream.WriteUint(Value);
    }

    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("ReadDeviceSettingsResponse");
        sb.Append(" { ");
        if (PrintMembers(sb))
            sb.Append(' ');
        sb.Append('}');
        return sb.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(", ");
        builder.Append("Setting = ");
        builder.Append(Setting.ToString());
        builder.Append(", Value = ");
        builder.Append(Value.ToString());
        return true;
    }

    public override int GetHashCode()
    {
        // Folds in the base, the setting and the value in that order, multiplying the running hash
        // before each addition so that field order affects the result.
        return ((base.GetHashCode() * -1521134295) + EqualityComparer<DeviceSetting>.Default.GetHashCode(Setting)) * -1521134295 + EqualityComparer<uint>.Default.GetHashCode(Value);
    }

    public bool Equals(ReadDeviceSettingsResponse? other)
    {
        // Value is compared only after the base and the setting have matched, and other is
        // dereferenced only once base.Equals has passed.
        return (object)this == other || (base.Equals(other) && EqualityComparer<DeviceSetting>.Default.Equals(Setting, other!.Setting) && EqualityComparer<uint>.Default.Equals(Value, other.Value));
    }
}
