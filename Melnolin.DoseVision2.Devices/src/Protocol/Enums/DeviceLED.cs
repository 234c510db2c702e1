/*
 * Byte codes for the three indicator LEDs, numbered 0 to 2 from left to right.
 */
using System.ComponentModel.DataAnnotations;

namespace Melnolin.DoseVision2.Devices.Protocol.Enums
{
    /// <summary>
    ///     Device indicator LEDs.
    /// </summary>
    public enum DeviceLED : byte
    {
        /// <summary>
        /// Each member carries the same text in Display and Description, so either attribute lookup
        /// gives the label.
        /// </summary>
        [Display(Name = "Left LED (Green)")]
        [System.ComponentModel.Description("Left LED (Green)")]
        LeftGreen    = 0x0,
        [Display(Name = "Centre LED (Amber)")]
        [System.ComponentModel.Description("Centre LED (Amber)")]
        CentreAmber         = 0x1,
        [Display(Name = "Right LED (Red)")]
        [System.ComponentModel.Description("Right LED (Red)")]
        RightRed      = 0x2
    }
}
