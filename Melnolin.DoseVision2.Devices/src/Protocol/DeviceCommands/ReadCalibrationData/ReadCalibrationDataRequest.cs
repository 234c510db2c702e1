using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadCalibrationData;

/// <summary>
/// This command is used to send a request to the device to read the calibration parameters, noting that this
/// command takes no arguments
/// </summary>
public sealed record ReadCalibrationDataRequest : Message
{
}
