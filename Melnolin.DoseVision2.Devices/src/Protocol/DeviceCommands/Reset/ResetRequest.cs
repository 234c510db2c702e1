/*
 * A reset command that carries a single byte, Type. Read and Write move that byte between the
 * record and a stream through ProtocolTypeSerialization. ToString renders the message as
 * record-style text.
 */
using System.IO;
using System.Text;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.TypeSerializers;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Reset;

public sealed record ResetRequest : Message
{
    public ResetRequest()
    {
    }

    public ResetRequest(byte type)
    {
        Type = type;
    }

    public byte Type { get; set; }

    /// <summary>
    /// Read must consume fields in the order Write emits them. Here there is only Type, so the
    /// layout is that one value.
    /// </summary>
    public override void Read(Stream stream)
    {
        Type = ProtocolTypeSerialization.Deserialize<byte>(stream);
    }

    public override void Write(Stream stream)
    {
        ProtocolTypeSerialization.Serialize(Type, stream);
    }

    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append(nameof(ResetRequest));
        builder.Append(" { ");
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }

        builder.Append('}');
        return builder.ToString();
    }

    /// <summary>
    /// Always returns true, which makes ToString add a space before the closing brace. With Type 3
    /// and no base output, the text is ResetRequest { Type = 3 }.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append("Type = ");
        builder.Append(Type.ToString());
        return true;
    }
}
