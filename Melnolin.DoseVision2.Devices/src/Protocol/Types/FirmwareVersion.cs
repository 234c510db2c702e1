namespace Melnolin.DoseVision2.Devices.Protocol.Types;

/// <summary>
/// A device firmware version. On the wire only Major and Minor travel, as two u32.
/// </summary>
public sealed record FirmwareVersion(byte Major, byte Minor, byte Build)
{
    public static FirmwareVersion Default { get; } = new(0, 0, 0);

    public static explicit operator Version(FirmwareVersion firmwareVersion) =>
        new(firmwareVersion.Major, firmwareVersion.Minor, firmwareVersion.Build);

    public override string ToString() => $"{Major}.{Minor}.{Build}";
}
