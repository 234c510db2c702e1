namespace Melnolin.DoseVision2.Devices.Enums;

/// <summary>
/// The bits of the OperatingFeatures setting.
/// </summary>
[Flags]
public enum OperatingFeatures
{
    None = 0,
    AllowDiscreteMode = 0x01,
    EnableCalibrationReminders = 0x02
}
