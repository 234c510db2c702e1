namespace Melnolin.DoseVision2.Devices.Enums;

/// <summary>
/// The unit family a device displays; the values are those of the DoseDisplayUnit setting.
/// </summary>
public enum DoseUnitBase
{
    SIEVERT = 0,
    ROENTGEN = 1
}
