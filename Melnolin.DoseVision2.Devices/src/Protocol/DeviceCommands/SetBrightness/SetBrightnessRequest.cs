/*
 * A brightness command with one byte, Brightness, moved to and from a stream through the Serialize
 * and Deserialize extension methods on Stream. It has no constructor with arguments, so callers
 * set Brightness through its property before writing.
 */
using System.IO;
using System.Text;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.ExtensionMethods;
using Melnolin.DoseVision2.Devices.Protocol.TypeSerializers;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.SetBrightness;

public sealed record SetBrightnessRequest : Message
{
    public byte Brightness { get; set; }

    public override void Read(Stream stream)
    {
        Brightness = stream.Deserialize<byte>();
    }

    public override void Write(Stream stream)
    {
        stream.Serialize(Brightness);
    }

    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append(nameof(SetBrightnessRequest));
        builder.Append(" { ");
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }

        builder.Append('}');
        return builder.ToString();
    }

    /// <summary>
    /// When the base prints nothing, a Brightness of 128 gives SetBrightnessRequest { Brightness =
    /// 128 }.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append("Brightness = ");
        builder.Append(Brightness.ToString());
        return true;
    }
}
