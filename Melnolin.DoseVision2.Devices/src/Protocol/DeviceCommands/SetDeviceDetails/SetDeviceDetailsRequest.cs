/*
 * A command that sets device identity: a DeviceVariant, a hardware revision byte, a
 * manufacture-year byte and a uint serial number. Write emits these fields in that order and Read
 * consumes them in the same order. The enum and the uint go through ProtocolTypeSerialization, and
 * the two bytes go through the ReadUInt8 and WriteUInt8 stream helpers.
 */
using System.IO;
using System.Text;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.Enums;
using Melnolin.DoseVision2.Devices.Protocol.ExtensionMethods;
using Melnolin.DoseVision2.Devices.Protocol.TypeSerializers;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.SetDeviceDetails;

public sealed record SetDeviceDetailsRequest : Message
{
    public DeviceVariant DeviceVariant { get; set; }
    public byte HardwareRevision { get; set; }
    /// <summary>
    /// Held as one byte, so it covers only the values 0 to 255.
    /// </summary>
    public byte YearOnManufacture { get; set; }
    public uint SerialNumber { get; set; }

    /// <summary>
    /// These four reads define the wire layout and must match the sequence in Write exactly. A
    /// change to one method has to be mirrored in the other.
    /// </summary>
    public override void Read(Stream stream)
    {
        DeviceVariant = ProtocolTypeSerialization.Deserialize<DeviceVariant>(stream);
        HardwareRevision = stream.ReadUInt8();
        YearOnManufacture = stream.ReadUInt8();
        SerialNumber = ProtocolTypeSerialization.Deserialize<uint>(stream);
    }

    public override void Write(Stream stream)
    {
        ProtocolTypeSerialization.Serialize(DeviceVariant, stream);
        stream.WriteUInt8(HardwareRevision);
        stream.WriteUInt8(YearOnManufacture);
        ProtocolTypeSerialization.Serialize(SerialNumber, stream);
    }

    public override string ToString()
    {
        var builder = new StringBuilder();
        // The type name is a literal here rather than nameof, so renaming the record would not
        // change this text.
        builder.Append("SetDeviceDetailsRequest");
        builder.Append(" { ");
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }

        builder.Append('}');
        return builder.ToString();
    }

    /// <summary>
    /// When the base prints nothing, serial 1234 with revision 2 and year 24 gives DeviceVariant =
    /// …, HardwareRevision = 2, YearOnManufacture = 24, SerialNumber = 1234, and the variant shows
    /// as its enum name.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append("DeviceVariant = ");
        builder.Append(DeviceVariant.ToString());
        builder.Append(", HardwareRevision = ");
        builder.Append(HardwareRevision.ToString());
        builder.Append(", YearOnManufacture = ");
        builder.Append(YearOnManufacture.ToString());
        builder.Append(", SerialNumber = ");
        builder.Append(SerialNumber.ToString());
        return true;
    }
}
