namespace Melnolin.DoseVision2.Devices.Enums;

/// <summary>
/// The unit family a device displays; the values are those of the DoseDisplayUnit setting.
/// </summary>
public enum DoseUnitBase
{
    SIEVERT = 0,
    ROENTGEN = 1
}

public enum DoseUnit
{
    MICROSIEVERT,
    MILLISIEVERT,
    SIEVERT,
    MILLIREM,
    REMS
}

public enum DoseRateUnit
{
    MICROSIEVERTS_PER_HOUR,
    MILLISIEVERTS_PER_HOUR,
    SIEVERTS_PER_HOUR,
    MILLIREMS_PER_HOUR,
    REMS_PER_HOUR
}
