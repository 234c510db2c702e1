namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.WriteStringData;

using System.IO;
using System.Text;
using Common;
using Enums;
using ExtensionMethods;
using TypeSerializers;

/// <summary>
/// Represents the response for the <see cref="WriteStringDataRequest" />
/// </summary>
/// <remarks>
/// Protocol Document Version: 1.32.0
/// Command Number: 0xc9
/// Section: 5.20
/// </remarks>
public sealed record WriteStringDataResponse : Message
{
    /// <summary>
    /// The type of the string to be written to the device.
    /// </summary>
    public StringIdentifier WriteStringType { get; set; }

    /// <summary>
    /// The ASCII value of the string to be written to the device.
    /// Supplying an empty string zeroes the values the specified string location.
    /// </summary>
    public string StringValue { get; set; } = string.Empty;

    /// <inheritdoc />
    public override void Read(Stream stream)
    {
        // Wire order is the identifier first, then the text. Write emits them in the same order,
        // so the two methods must change together.
        WriteStringType = stream.Deserialize<StringIdentifier>();
        // The width of 20 must match the one passed in Write. Otherwise the two ends disagree on
        // where this message ends.
        StringValue = stream.ReadFixedLengthAsciiString(20);
    }

    /// <inheritdoc />
    public override void Write(Stream stream)
    {
        WriteStringType.Serialize(stream);
        stream.WriteFixedLengthAsciiString(StringValue, 20);
    }

    /// <inheritdoc />
    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append(nameof(WriteStringDataResponse));
        builder.Append(" { ");
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }

        builder.Append('}');

        return builder.ToString();
    }

    /// <inheritdoc />
    protected override bool PrintMembers(StringBuilder builder)
    {
        // Base members print first. The comma goes in only when the base wrote something, so there
        // is no leading separator.
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append(nameof(this.WriteStringType));
        builder.Append(" = ");
        builder.Append(this.WriteStringType.ToString());

        builder.Append(", ");
        builder.Append(nameof(this.StringValue));
        builder.Append(" = ");
        builder.Append(this.StringValue);

        // Returning true makes ToString add a space before the closing brace, giving "{ ... }".
        return true;
    }
}
