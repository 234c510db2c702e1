/*
 * Defines a test-haptic request whose payload is a single enable byte, and a response with no
 * extra payload.
 */
using System.IO;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.ExtensionMethods;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.TestHaptic;
public sealed record TestHapticRequest : Message
{
    public TestHapticRequest()
    {
    }

    public TestHapticRequest(bool enable)
    {
        // Maps the flag to 1 for true and 0 for false; the empty constructor leaves Enable at 0.
        Enable = (byte) (enable ? 1 : 0);
    }

    public byte Enable { get; set; }

    public override void Read(Stream stream)
    {
        Enable = stream.ReadUInt8();
    }

    public override void Write(Stream stream)
    {
        // Emits Enable as one raw byte through Stream.WriteByte, the one byte Read takes back.
        stream.WriteByte(Enable);
    }
}

public sealed record TestHapticResponse : Message
{
    //No Additional Payload.
}
