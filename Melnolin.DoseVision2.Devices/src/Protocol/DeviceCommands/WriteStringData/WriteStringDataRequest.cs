using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.Enums;
using Melnolin.DoseVision2.Devices.Protocol.ExtensionMethods;
using Melnolin.DoseVision2.Devices.Protocol.TypeSerializers;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.WriteStringData;

/// <summary>
/// Represents a request to write string data to the device.
/// </summary>
public sealed record WriteStringDataRequest : Message
{
    /// <inheritdoc />
    public override void Read(Stream stream)
    {
        // The identifier comes first because it names the setting that the following value belongs
        // to.
        WriteStringType = ProtocolTypeSerialization.Deserialize<StringIdentifier>(stream);
        StringValue = stream.ReadFixedLengthAsciiString(20);
    }

    /// <inheritdoc />
    public override void Write(Stream stream)
    {
        ProtocolTypeSerialization.Serialize(WriteStringType, stream);
        // The width of 20 must match the one in Read, so the value's own length doesn't shift
        // later fields.
        stream.WriteFixedLengthAsciiString(StringValue, 20);
    }

    /// <summary>
    /// Gets or sets the type of string to change.
    /// </summary>
    public StringIdentifier WriteStringType { get; set; }

    /// <summary>
    /// Gets the string value assigned to a specified identifier.
    /// </summary>
    public string StringValue { get; set; } = string.Empty;
}
