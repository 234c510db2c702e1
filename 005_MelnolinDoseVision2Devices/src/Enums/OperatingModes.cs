namespace Melnolin.DoseVision2.Devices.Enums;

/// <summary>
/// The values of the OperatingMode setting; a device reporting 0 offers both modes.
/// </summary>
public enum OperatingModes
{
    DosimeterMode = 1,
    SurveyMode = 2,
    DosimeterOrSurveyMode = 3
}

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
