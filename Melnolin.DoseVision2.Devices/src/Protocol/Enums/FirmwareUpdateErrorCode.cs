/*
 * Byte result codes for a firmware update: 0x00 for success, 0x01 and 0x02 for specific failures,
 * and 0xFF when no reason is given.
 */
using System.ComponentModel.DataAnnotations;


namespace Melnolin.DoseVision2.Devices.Protocol.Enums
{
    public enum FirmwareUpdateErrorCode : byte
    {
        /// <summary>
        /// Success is 0, so a default or unset value of this type reads as Success, not as a
        /// failure.
        /// </summary>
        [Display(Name = "Success", Description = "Firmware update completed successfully.")]
        Success = 0x00,

        [Display(Name = "Missing Firmware File",
            Description =
                "Firmware file has not been send. Most likely the update has been ended without sending any data.")]
        MissingFirmwareFile = 0x01,

        [Display(Name = "Invalid Firmware File", Description = "There is something wrong with the firmware file sent, for example the size or CRCs does not match.")]
        InvalidFirmwareFile = 0x02,

        /// <summary>
        /// 0xFF is the top byte value, which keeps it apart from the low specific codes.
        /// </summary>
        [Display(Name = "Unspecified", Description = "An error has occurred, no specific reason has been given.")]
        Unspecified = 0xFF
    }
}
