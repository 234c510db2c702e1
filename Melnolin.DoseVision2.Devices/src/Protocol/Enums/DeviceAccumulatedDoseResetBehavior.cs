/*
 * Two int-backed enums give the reset rules for accumulated dose and for peak dose rate. Both use
 * 0 for automatic reset at power on and 1 for manual reset.
 */
using System.ComponentModel.DataAnnotations;

namespace Melnolin.DoseVision2.Devices.Protocol.Enums
{
    public enum DeviceAccumulatedDoseResetBehavior
    {
        [Display(Name = "Automatic reset to zero on power on")]
        AUTOMATIC_RESET_TO_ZERO_ON_POWER_ON = 0,
        [Display(Name = "Manual reset to zero")]
        MANUAL_RESET_TO_ZERO = 1
    }

    /// <summary>
    /// Labels here come from Description, not Display, so lookups must read that attribute.
    /// </summary>
    public enum DevicePeakDoseRateResetBehavior
    {
        [System.ComponentModel.Description("Automatic reset to zero on power on")]
        AUTOMATIC_RESET_TO_ZERO_ON_POWER_ON = 0,
        [System.ComponentModel.Description("Manual reset to zero")]
        MANUAL_RESET_TO_ZERO = 1
    }
}
