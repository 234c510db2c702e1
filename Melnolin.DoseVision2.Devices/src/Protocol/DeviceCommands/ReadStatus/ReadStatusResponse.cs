/*
 * Carries a single boolean status flag whose wire encoding is left entirely to
 * ProtocolTypeSerialization's generic bool handling, so changing that handler changes this
 * message's bytes.
 */
using System.IO;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.Enums;
using Melnolin.DoseVision2.Devices.Protocol.ExtensionMethods;
using Melnolin.DoseVision2.Devices.Protocol.TypeSerializers;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadStatus;

public sealed record ReadStatusResponse : Message
{
    public bool Ptb { get; set; }

    public override void Read(Stream stream)
    {
        Ptb = ProtocolTypeSerialization.Deserialize<bool>(stream);
    }

    public override void Write(Stream stream)
    {
        ProtocolTypeSerialization.Serialize(Ptb, stream);
    }
}
