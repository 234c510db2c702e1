/*
 * Converts a dose alarm to and from one 32-bit word: the low 30 bits hold the dose, a set bit 31
 * means the alarm is off, and a set bit 30 means its pop-up is off.
 */
namespace Melnolin.DoseVision2.Devices.Models;


public static class DoseAlarmExtensionMethods
{
	private const uint MSB_MASK =    0x80000000;
	private const uint BIT30_MASK =  0x40000000;
	private const uint VALUE_MASK =  0x3FFFFFFF;

	public static void SetFromUint(this DoseAlarm doseAlarm, uint rawValue)
	{
		bool enabled = (rawValue & MSB_MASK) == 0;
		var value = rawValue & VALUE_MASK;
		bool popUpEnabled = (rawValue & BIT30_MASK) == 0;
		
        doseAlarm.Dose = (Dose)value;
		doseAlarm.Enabled = enabled;
        doseAlarm.PopUpMessage.IsEnabled = popUpEnabled;
    }

	public static uint GetAsUnit(this DoseAlarm doseAlarm, bool isPlusVariant)
	{
		ulong value = ((ulong)doseAlarm.Dose) & VALUE_MASK;

        if (!doseAlarm.Enabled) { value |= MSB_MASK; }
        // Bit 30 is written only for the plus variant, so otherwise a read-back reports the pop-up
        // as enabled.
        if (!doseAlarm.PopUpMessage.IsEnabled && isPlusVariant) { value |= BIT30_MASK; }

		return (uint)value;
    }
}
