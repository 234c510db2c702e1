/*
 * A battery-setting command holding a byte Type and a uint MaxCapacity_uAh, which Write emits and
 * Read consumes in that order through ProtocolTypeSerialization. The parameterless constructor
 * leaves both at zero for Read to fill, and the other sets them directly.
 */
using System.IO;
using System.Text;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.TypeSerializers;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.SetBattery;

public sealed record SetBatteryRequest : Message
{
    public SetBatteryRequest()
    {
    }

    public SetBatteryRequest(byte type, uint maxCapacity_uAh)
    {
        Type = type;
        MaxCapacity_uAh = maxCapacity_uAh;
    }

    public byte Type { get; set; }
    public uint MaxCapacity_uAh { get; set; }

    /// <summary>
    /// Type is read first and MaxCapacity_uAh second, matching Write; reordering either method
    /// alone would misread the stream.
    /// </summary>
    public override void Read(Stream stream)
    {
        Type = ProtocolTypeSerialization.Deserialize<byte>(stream);
        MaxCapacity_uAh = ProtocolTypeSerialization.Deserialize<uint>(stream);
    }

    public override void Write(Stream stream)
    {
        ProtocolTypeSerialization.Serialize(Type, stream);
        ProtocolTypeSerialization.Serialize(MaxCapacity_uAh, stream);
    }

    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append(nameof(SetBatteryRequest));
        builder.Append(" { ");
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }

        builder.Append('}');
        return builder.ToString();
    }

    /// <summary>
    /// When the base prints nothing, Type 1 with capacity 250000 gives SetBatteryRequest { Type =
    /// 1, MaxCapacity_uAh = 250000 }.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append("Type = ");
        builder.Append(Type.ToString());
        builder.Append(", MaxCapacity_uAh = ");
        builder.Append(MaxCapacity_uAh.ToString());
        return true;
    }
}
