/*
 * Byte access states of a device relative to the organisation trying to use it. By their
 * descriptions, only Open and Unlocked permit changes.
 */
using System.ComponentModel.DataAnnotations;

namespace Melnolin.DoseVision2.Devices.Protocol.Enums
{
    public enum LockStatus : byte
    {
        /// <summary>
        /// Open is 0, so an unset LockStatus reads as Open.
        /// </summary>
        [Display(Name = "Open", Description = "The device is not registered to any organisation and can be modified by any.")]
        Open = 0,

        [Display(Name = "Locked", Description = "The device is registered to a different organisation to the one attempting access so cannot be modified.")]
        Locked = 1,

        [Display(Name = "Unlocked", Description = "The device is registered to the organisation attempting access, so can be modified.")]
        Unlocked = 2
    }
}
