/*
 * Carries a request that names one device setting. The payload is only that setting, written by
 * the protocol type serializer. Read and Write mirror each other, so a request that is written and
 * read back gives an equal record. Equality, hashing and text output are written out by hand in
 * record style, each chaining to the Message base before adding the setting.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.Enums;
using Melnolin.DoseVision2.Devices.Protocol.TypeSerializers;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadDeviceSettings;

public sealed record ReadDeviceSettingsRequest : Message
{
    public DeviceSetting Setting { get; set; }

    // ReSharper disable once NotNullMemberIsNotInitialized
    private ReadDeviceSettingsRequest(ReadDeviceSettingsRequest original) : base(original) // Copy constructor
    {
        Setting = original.Setting;
    }

    public ReadDeviceSettingsRequest() // Default constructor
    {
    }

    public override void Read(Stream stream)
    {
        // Uses the same serializer as Write so the byte layout stays symmetric, and nothing else
        // follows the setting in this payload.
        Setting = ProtocolTypeSerialization.Deserialize<DeviceSetting>(stream);
    }

    public override void Write(Stream stream)
    {
        ProtocolTypeSerialization.Serialize(Setting, stream);
    }

    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("ReadDeviceSettingsRequest");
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
        return true;
    }

    public override int GetHashCode()
    {
        // Multiplies the base hash before adding the setting's hash, so the order of contributions
        // changes the result.
        return (base.GetHashCode() * -1521134295) + EqualityComparer<DeviceSetting>.Default.GetHashCode(Setting);
    }

    public bool Equals(ReadDeviceSettingsRequest? other)
    {
        // Reference identity returns early. Otherwise base.Equals must return false for null,
        // because other is dereferenced right after it.
        return (object)this == other || (base.Equals(other) && EqualityComparer<DeviceSetting>.Default.Equals(Setting, other!.Setting));
    }
}
