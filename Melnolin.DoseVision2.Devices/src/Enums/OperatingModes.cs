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
