/*
 * Dose rate units; members take implicit values 0 to 4 in order.
 */
namespace Melnolin.DoseVision2.Devices.Enums;

public enum DoseRateUnit
{
    MICROSIEVERTS_PER_HOUR,
    MILLISIEVERTS_PER_HOUR,
    SIEVERTS_PER_HOUR,
    MILLIREMS_PER_HOUR,
    REMS_PER_HOUR
}
