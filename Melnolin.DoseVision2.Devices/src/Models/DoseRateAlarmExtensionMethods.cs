/*
 * Uses the same word layout for dose rate alarms, with inverted enable flags in bits 31 and 30.
 */
namespace Melnolin.DoseVision2.Devices.Models;


public static class DoseRateAlarmExtensionMethods
{
	private const uint MSB_MASK = 0x80000000;
	private const uint BIT30_MASK = 0x40000000;
	private const uint VALUE_MASK = 0x3FFFFFFF;

	public static void SetFromUint(this DoseRateAlarm doseRateAlarm, uint rawValue)
	{
		// A clear bit means enabled, so a raw value of zero decodes as enabled with a value of 0.
		bool enabled = (rawValue & MSB_MASK) == 0;
		var value = rawValue & VALUE_MASK;
		bool popUpEnabled = (rawValue & BIT30_MASK) == 0;

		doseRateAlarm.DoseRate = (DoseRate)value;
		doseRateAlarm.Enabled = enabled;
		doseRateAlarm.PopUpMessage.IsEnabled = popUpEnabled;
	}

	public static uint GetAsUnit(this DoseRateAlarm doseRateAlarm, bool isPlusVariant)
	{
		// The mask drops any bits above 29. For example, a disabled alarm with rate 100 and its
		// pop-up off gives 0xC0000064 on a plus device.
		ulong value = ((ulong)doseRateAlarm.DoseRate) & VALUE_MASK;

		if (!doseRateAlarm.Enabled) { value |= MSB_MASK; }
		if (!doseRateAlarm.PopUpMessage.IsEnabled && isPlusVariant) { value |= BIT30_MASK; }

		return (uint)value;
	}
}
