/*
 * Returns a string identifier followed by its text. Read and Write both handle the text with a
 * fixed length of 20, so the ASCII field takes the same space however short the value is.
 */
using System.IO;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.Enums;
using Melnolin.DoseVision2.Devices.Protocol.ExtensionMethods;
using Melnolin.DoseVision2.Devices.Protocol.TypeSerializers;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadStringData;

public sealed record ReadStringDataResponse : Message
{
    /// <summary>
    /// Starting with an empty string means an instance that has not been read holds empty text
    /// rather than null.
    /// </summary>
    public ReadStringDataResponse() => StringValue = string.Empty;

    public StringIdentifier WriteStringType { get; set; }

    public string StringValue { get; set; }

    public override void Read(Stream stream)
    {
        WriteStringType = ProtocolTypeSerialization.Deserialize<StringIdentifier>(stream);
        // This length of 20 must match the one passed in Write, or a written reply will not read
        // back correctly.
        StringValue = stream.ReadFixedLengthAsciiString(20);
    }

    public override void Write(Stream stream)
    {
        ProtocolTypeSerialization.Serialize(WriteStringType, stream);
        stream.WriteFixedLengthAsciiString(StringValue, 20);
    }
}
