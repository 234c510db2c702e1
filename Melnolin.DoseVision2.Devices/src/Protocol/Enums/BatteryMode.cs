/*
 * Battery direction, with Charge implicitly 0 and Discharge 1.
 */
namespace Melnolin.DoseVision2.Devices.Protocol.Enums
{
    public enum BatteryMode
    {
        Charge,
        Discharge
    }
}
