namespace Melnolin.DoseVision2.Devices.Enums;

/// <summary>
/// The PED model. The application names the same models by part number (Ped6001 … Ped70001), so
/// those names are aliases with equal values; both carry the attribute, as it is looked up by name.
/// Stored as an integer by the data access layer.
/// </summary>
public enum PedDeviceVariant
{
    Unknown = 0,

    [DoseUnitBase(DoseUnitBase.SIEVERT)]
    PED2 = 1,

    [DoseUnitBase(DoseUnitBase.SIEVERT)]
    PED2_PLUS = 2,

    [DoseUnitBase(DoseUnitBase.SIEVERT)]
    PED2_IS = 3,

    [DoseUnitBase(DoseUnitBase.SIEVERT)]
    PED2_PLUS_IS = 4,

    [DoseUnitBase(DoseUnitBase.SIEVERT)]
    Ped6001 = PED2,

    [DoseUnitBase(DoseUnitBase.SIEVERT)]
    Ped60001 = PED2_PLUS,

    [DoseUnitBase(DoseUnitBase.SIEVERT)]
    Ped7001 = PED2_IS,

    [DoseUnitBase(DoseUnitBase.SIEVERT)]
    Ped70001 = PED2_PLUS_IS
}
