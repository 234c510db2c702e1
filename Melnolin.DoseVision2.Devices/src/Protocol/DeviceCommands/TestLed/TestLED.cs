/*
 * Defines a test-LED request that names one DeviceLED and an enable byte, and a response with no
 * added payload.
 */
using System.IO;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.Enums;
using Melnolin.DoseVision2.Devices.Protocol.ExtensionMethods;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.TestLed;
public sealed record TestLEDRequest : Message
{
    public TestLEDRequest()
    {
    }

    public TestLEDRequest(DeviceLED led, bool enable)
    {
        LED = led;
        // Stores true as 1 and false as 0, the same mapping the audio and haptic requests use.
        Enable = (byte) (enable ? 1 : 0);
    }

    public DeviceLED LED { get; set; }

    public byte Enable { get; set; }

    public override void Read(Stream stream)
    {
        // Fields come in the order LED then Enable, the same order Write uses; casting any byte to
        // DeviceLED succeeds even if no member has that value.
        LED = (DeviceLED)stream.ReadUInt8();
        Enable = stream.ReadUInt8();
    }

    public override void Write(Stream stream)
    {
        // The LED is written as one byte ahead of Enable, so the payload is two bytes.
        stream.WriteUInt8((byte)LED);
        stream.WriteUInt8(Enable);
    }
}

public sealed record TestLEDResponse : Message
{
    //No Additional Payload.
}
