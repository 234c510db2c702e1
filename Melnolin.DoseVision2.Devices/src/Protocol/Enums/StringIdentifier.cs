/*
 * Enumerates the editable device strings as byte values: a single asset tag at 0, then eight
 * message groups of three consecutive lines each, numbered 1 through 24.
 */
namespace Melnolin.DoseVision2.Devices.Protocol.Enums;

/// <summary>Identifies the editable strings stored on the device.</summary>
public enum StringIdentifier : byte
{
    AssetTag = 0,

    DoseRateLowLowAlarmMessageLine1 = 1,
    DoseRateLowLowAlarmMessageLine2 = 2,
    DoseRateLowLowAlarmMessageLine3 = 3,

    DoseRateLowAlarmMessageLine1 = 4,
    DoseRateLowAlarmMessageLine2 = 5,
    DoseRateLowAlarmMessageLine3 = 6,

    DoseRateHighAlarmMessageLine1 = 7,
    DoseRateHighAlarmMessageLine2 = 8,
    DoseRateHighAlarmMessageLine3 = 9,

    DoseRateHighHighAlarmMessageLine1 = 10,
    DoseRateHighHighAlarmMessageLine2 = 11,
    DoseRateHighHighAlarmMessageLine3 = 12,

    DoseAlarmLevel1PopUpMessageLine1 = 13,
    DoseAlarmLevel1PopUpMessageLine2 = 14,
    DoseAlarmLevel1PopUpMessageLine3 = 15,

    DoseAlarmLevel2PopUpMessageLine1 = 16,
    DoseAlarmLevel2PopUpMessageLine2 = 17,
    DoseAlarmLevel2PopUpMessageLine3 = 18,

    DoseAlarmLevel3PopUpMessageLine1 = 19,
    DoseAlarmLevel3PopUpMessageLine2 = 20,
    DoseAlarmLevel3PopUpMessageLine3 = 21,

    DoseAlarmLevel4PopUpMessageLine1 = 22,
    DoseAlarmLevel4PopUpMessageLine2 = 23,
    DoseAlarmLevel4PopUpMessageLine3 = 24,
}
