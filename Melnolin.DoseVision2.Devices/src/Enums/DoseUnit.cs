/*
 * Dose units; members take implicit values 0 to 4 in order.
 */
namespace Melnolin.DoseVision2.Devices.Enums;

public enum DoseUnit
{
    MICROSIEVERT,
    MILLISIEVERT,
    SIEVERT,
    MILLIREM,
    REMS
}
