/*
 * Byte codes for device models. Bit 0x01 is set exactly for the PED+ members and bit 0x02 exactly
 * for the IS members, as in PED_PLUS_IS = 0x03.
 */
using System.ComponentModel.DataAnnotations;


namespace Melnolin.DoseVision2.Devices.Protocol.Enums
{
    public enum DeviceVariant : byte
    {
        [Display(Name = "PED", Description = "PED")]
        PED = 0x00,

        [Display(Name = "PED+", Description = "PED+")]
        PED_PLUS = 0x01,

        [Display(Name = "PED (IS)", Description = "PED (IS)")]
        PED_IS = 0x02,

        [Display(Name = "PED+ (IS)", Description = "PED+ (IS)")]
        PED_PLUS_IS = 0x03
    }
}
