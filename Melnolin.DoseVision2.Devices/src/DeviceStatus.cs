/*
 * Device status record; calibration is allowed only while PtbSwitchActive is false.
 */
namespace Melnolin.DoseVision2.Devices
{
    public record DeviceStatus(bool PtbSwitchActive) : System.IEquatable<Melnolin.DoseVision2.Devices.DeviceStatus>
    {
        public bool CanCalibrateDevice => !PtbSwitchActive;
    }
}
