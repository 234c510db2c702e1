/*
 * Byte flag set that chooses which clock fields a clock write applies. None (0) selects nothing.
 */
using System.ComponentModel.DataAnnotations;

namespace Melnolin.DoseVision2.Devices.Protocol.Enums
{
    [Flags]
    public enum ClockSetOptions : byte
    {
        None =      0,
        [Display(Name="Set RTC Date/Time", Description = "Set the date/time information.")]
        SetClock =  0x01, // 1
        [Display(Name="Set UTC Offset", Description = "Set UTC offset.")]
        SetTimeZone = 0x02, // 2
        /// <summary>
        /// 0x06 holds bits 0x02 and 0x04, so HasFlag(SetTimeZone) is true for it. 0x07 also adds
        /// bit 0x01.
        /// </summary>
        [Display(Name="Set Last RTC Sync Time", Description = "Set Last RTC Sync Time.")]
        SetLastRtcSyncTime = 0x06, // 6
        [Display(Name = "End Conciliation Period", Description = "End the conciliation period.")]
        EndConciliationPeriod = 0x07
    }
}
