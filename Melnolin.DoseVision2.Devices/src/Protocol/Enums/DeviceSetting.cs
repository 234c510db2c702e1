/*
 * Byte identifiers that address single device settings: eight alarm thresholds, the dose display
 * unit, operating mode and feature values, and several on-device permissions and toggles. Every
 * member except VerboseUnits has a Display attribute with a name and a description for presenting
 * the setting.
 */
using System.ComponentModel.DataAnnotations;

namespace Melnolin.DoseVision2.Devices.Protocol.Enums
{
    /// <summary>
    /// Values are explicit, so reordering members does not change them, but changing a number
    /// changes which setting is addressed. A byte that matches no listed code casts to an unnamed
    /// value, and Enum.IsDefined returns false for it.
    /// </summary>
    public enum DeviceSetting : byte
    {
        /// <summary>
        /// Accumulated dose alarm levels use codes 0x01 to 0x04, in order from Low Low to High
        /// High.
        /// </summary>
        [Display(Name = "Accumulated Dose Alarm Level 1 (Low Low)",
            Description = "Set the level at which this alarm will be triggered.")]
        AccumulatedDoseAlarmLevel1 = 0x01,

        [Display(Name = "Accumulated Dose Alarm Level 2 (Low)",
            Description = "Set the level at which this alarm will be triggered.")]
        AccumulatedDoseAlarmLevel2 = 0x02,

        [Display(Name = "Accumulated Dose Alarm Level 3 (High)",
            Description = "Set the level at which this alarm will be triggered.")]
        AccumulatedDoseAlarmLevel3 = 0x03,

        [Display(Name = "Accumulated Dose Alarm Level 4 (High High)",
            Description = "Set the level at which this alarm will be triggered.")]
        AccumulatedDoseAlarmLevel4 = 0x04,

        /// <summary>
        /// Dose rate alarm levels follow at 0x05 to 0x08 in the same order, so dose rate level n is
        /// code n + 4. For example, Level 3 (High) is 0x07.
        /// </summary>
        [Display(Name = "Dose Rate Alarm Level 1 (Low Low)",
            Description = "Set the level at which this alarm will be triggered.")]
        DoseRateAlarmLevel1 = 0x05,

        [Display(Name = "Dose Rate Alarm Level 2 (Low)",
            Description = "Set the level at which this alarm will be triggered.")]
        DoseRateAlarmLevel2 = 0x06,

        [Display(Name = "Dose Rate Alarm Level 3 (High)",
            Description = "Set the level at which this alarm will be triggered.")]
        DoseRateAlarmLevel3 = 0x07,

        [Display(Name = "Dose Rate Alarm Level 4 (High High)",
            Description = "Set the level at which this alarm will be triggered.")]
        DoseRateAlarmLevel4 = 0x08,

        [Display(Name = "Dose Display Units", Description = "Set the unit used to display dose on the device.")]
        DoseDisplayUnit = 0x09,


        [Display(Name = "Operating Mode", Description = "Set the operating mode of the device.")]
        OperatingMode = 0x0A,

        [Display(Name = "Operating Features", Description = "Set the operating features of the device.")]
        OperatingFeatures = 0x0B,

        /// <summary>
        /// This is the only member with no Display attribute, so reading DisplayAttribute from it
        /// returns null.
        /// </summary>
        VerboseUnits = 0x0C,

        [Display(Name = "Acc Dose and Peak Dose Rate Reset Behaviour",
            Description = "Accumulated dose and peak dose rate resetting behaviour.")]
        ResetAccDoseAndPeakDoseRateBehaviour = 0x0D,

        [Display(Name = "Can Reset Dose and Peak Dose Rate on PED",
            Description = "Can Reset Dose and Peak Dose Rate on PED.")]
        CanResetAccumulatedDoseAndPeakDoseRateOnDevice = 0x0E,

        [Display(Name = "Alarms enabled in survey mode", Description = "Alarms are enabled in survey mode.")]
        AlarmsEnabledInSurveyMode = 0x0F,

        [Display(Name = "Can Enter Discreet Mode on PED",
            Description =
                "Allow menu item to start discreet mode on PED, limiting alarm screen brightness and stopping alarm LEDs and Audio.")]
        CanEnterDiscreetModeOnDevice = 0x10,

        /// <summary>
        /// The code is 0x12, not the next number after 0x10.
        /// </summary>
        [Display(Name = "Enable Button Clicker on PED",
            Description = "Enables the button clicker on the PED if the value is non-zero, disables it if it is zero.")]
        EnableButtonClicker = 0x12,

    }
}
