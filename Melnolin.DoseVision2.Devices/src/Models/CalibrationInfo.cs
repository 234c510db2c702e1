namespace Melnolin.DoseVision2.Devices.Models;

/// <summary>
/// Calibration info
/// </summary>
/// <param name="LastCalibratedDate">The last calibrated date</param>
/// <param name="CalibrationDueDate">The calibration due date</param>
public sealed record CalibrationInfo(DateTime LastCalibratedDate, DateTime CalibrationDueDate);
