using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.Obsolete.DeviceCommands.UnlockDevice;

/// <summary>
/// Carries the response code to the code read with ReadDeviceUnlockCode.
/// </summary>
[Obsolete]
public sealed record UnlockDeviceRequest : Message
{
    public uint Code { get; set; }

    public override void Read(Stream stream)
    {
        Code = stream.ReadUint();
    }

    public override void Write(Stream stream)
    {
        stream.WriteUint(Code);
    }
}
