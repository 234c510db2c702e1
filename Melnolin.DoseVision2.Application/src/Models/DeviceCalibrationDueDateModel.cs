using Melnolin.DoseVision2.Devices.Enums;

namespace Melnolin.DoseVision2.Application.Models;

/// <summary>
///     A model object that contains a few attributes about a Device that's supplied to the Device Integration Service for monitoring its
///     calibration due date.
/// </summary>
public sealed class DeviceCalibrationDueDateModel
{
    /// <summary>
    ///     The Device's ID.
    /// </summary>
    public Guid Id { get; init; }

    /// <summary>
    ///     The Device's Serial Number (as a string)
    /// </summary>
    public string SerialNumber { get; init; }

    /// <summary>
    ///     The Device's variant type.
    /// </summary>
    public PedDeviceVariant Type { get; init; }

    /// <summary>
    /// The Device's Calibration Due Date.
    /// </summary>
    public DateTime? CalibrationDueDate { get; init; }
}
