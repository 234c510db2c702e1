/*
 * Defines a test-audio request that carries one enable byte, and a matching response that adds no
 * payload.
 */
using System.IO;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.Enums;
using Melnolin.DoseVision2.Devices.Protocol.ExtensionMethods;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.TestAudio;
public sealed record TestAudioRequest : Message
{
    public TestAudioRequest()
    { 
    }

    public TestAudioRequest(bool enable)
    {
        // Stores true as 1 and false as 0; the parameterless constructor leaves Enable at its
        // default of 0.
        Enable = (byte) (enable ? 1 : 0);
    }

    public byte Enable { get; set; }

    public override void Read(Stream stream)
    {
        // The byte is stored as read, so values other than 0 or 1 pass through unchanged.
        Enable = stream.ReadUInt8();
    }

    public override void Write(Stream stream)
    {
        // Writes the single byte that Read expects back, keeping the payload one byte long.
        stream.WriteUInt8(Enable);
    }
}

public sealed record TestAudioResponse : Message
{
    //No Additional Payload.
}
