/*
 * Byte kinds of device log entry: 0 for no log, 1 for a standard dose reading and 2 for a
 * survey-mode reading.
 */
using System.ComponentModel.DataAnnotations;

namespace Melnolin.DoseVision2.Devices.Protocol.Enums
{
    public enum LogType : byte
    {
        /// <summary>
        /// Unknown is 0, so default(LogType) means no log rather than a reading.
        /// </summary>
        [Display(Name = "No Log", Description = "There isn't any current logs available.")]
        Unknown = 0,
        [Display(Name = "Standard Dose Reading", Description = "The device is registered to a different organisation to the one attempting access so cannot be modified.")]
        DoseReading = 1,
        [Display(Name = "Survey Mode Dose Reading", Description = "The device is registered to the organisation attempting access, so can be modified.")]
        SurveyReading = 2
    }
}
