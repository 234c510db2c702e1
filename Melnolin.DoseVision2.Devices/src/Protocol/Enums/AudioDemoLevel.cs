/*
 * Byte-backed alarm severity levels for audio demos, numbered 0x01 to 0x04. There is no zero
 * member, so default(AudioDemoLevel) has no name.
 */
using System.ComponentModel.DataAnnotations;

namespace Melnolin.DoseVision2.Devices.Protocol.Enums
{
    public enum AudioDemoLevel : byte
    {
        [Display(Name = "Audio Alarm Low Severity")]
        SeverityLow = 0x01,
        [Display(Name = "Audio Alarm Medium Severity")]
        SeverityMid = 0x02,
        [Display(Name = "Audio Alarm High Severity")]
        SeverityHigh = 0x03,
        [Display(Name = "Audio Alarm Max Severity")]
        SeverityMax = 0x04
    }
}
