namespace Melnolin.DoseVision2.Devices.Models;

/// <summary>
/// A measured value in device units, such as <see cref="Dose"/> or <see cref="DoseRate"/>.
/// </summary>
public interface IMeasurementValue
{
}
