/*
 * Maps the ReadCalibrationData command code to its request and response types for typed sending.
 */
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadCalibrationData;

public sealed record ReadCalibrationDataCommand
    : CommandMessage<ReadCalibrationDataRequest, ReadCalibrationDataResponse>
{
    /// <summary>
    /// The byte cast matches the base constructor, which takes the raw command code.
    /// </summary>
    public ReadCalibrationDataCommand() : base((byte)DeviceCommandType.ReadCalibrationData)
    {
    }

    private ReadCalibrationDataCommand(ReadCalibrationDataCommand original) : base(original)
    {
    }
}
