/*
 * Asks for one string chosen by a StringIdentifier, which is the whole payload. The value is
 * encoded and decoded through the generic Serialize and Deserialize calls on the stream.
 */
using System.IO;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.Enums;
using Melnolin.DoseVision2.Devices.Protocol.TypeSerializers;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadStringData;

public sealed record ReadStringDataRequest : Message
{
    public StringIdentifier ReadStringType { get; set; }

    public override void Read(Stream stream)
    {
        ReadStringType = stream.Deserialize<StringIdentifier>();
    }

    public override void Write(Stream stream)
    {
        stream.Serialize(ReadStringType);
    }
}
