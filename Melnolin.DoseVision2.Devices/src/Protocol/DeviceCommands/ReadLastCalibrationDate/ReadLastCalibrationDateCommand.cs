using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadLastCalibrationDate;

/// <summary>
/// Reads out the last date the device was calibrated
/// </summary>
public sealed record ReadLastCalibrationDateCommand :
    CommandMessage<ReadLastCalibrationDateRequest, ReadLastCalibrationDateResponse>
{
    /// <summary>
    /// Command code 16 identifies this request on the wire and must match what the device expects.
    /// </summary>
    public ReadLastCalibrationDateCommand() : base((byte)DeviceCommandType.ReadLastCalibrationDate)
    {
    }
}
