namespace Melnolin.DoseVision2.Devices.Models;

/// <summary>
/// Represents a device dose measurement. That is, the data parsed as a result of the data transmitted from a DoseVision2 device during a dose measurement.
/// </summary>
/// <param name="MeasuredCountRate">The measured count rate</param>
/// <param name="MeasuredDoseRate">The measured dose rate</param>
public record DeviceDoseMeasurement(decimal MeasuredCountRate, DoseRate MeasuredDoseRate);
