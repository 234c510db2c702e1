/*
 * A command message typed by the calibration due date request and response.
 */
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadCalibrationDueDate;

public sealed record ReadCalibrationDueDateCommand : CommandMessage<ReadCalibrationDueDateRequest, ReadCalibrationDueDateResponse>
{
    /// <summary>
    /// Identifies the command by its DeviceCommandType value cast to a byte.
    /// </summary>
    public ReadCalibrationDueDateCommand()
        : base((byte)DeviceCommandType.ReadCalibrationDueDate)
    { }
}
