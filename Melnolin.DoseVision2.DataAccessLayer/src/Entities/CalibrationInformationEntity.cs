namespace Melnolin.DoseVision2.DataAccessLayer.Entities;

/// <summary>
/// Calibration constants and dates of a device, owned by <see cref="DeviceEntity"/> and stored in its row.
/// </summary>
public sealed class CalibrationInformationEntity
{
	public float A { get; init; }
	public float B { get; init; }
	public float U { get; init; }
	public float R { get; init; }
	public DateTime DateOfCalibration { get; init; }
	public DateTime NextCalibrationDueOn { get; init; }
}
