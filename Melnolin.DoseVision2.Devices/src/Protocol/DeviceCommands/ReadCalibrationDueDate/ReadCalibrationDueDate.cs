/*
 * Calibration due date command messages: the request carries no payload and the response is one
 * date time, written and read with the same helper pair.
 */
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.ExtensionMethods;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadCalibrationDueDate;

public sealed record ReadCalibrationDueDateRequest : Message
{
}

public sealed record ReadCalibrationDueDateResponse : Message
{
    public DateTime CalibrationDueDate { get; set; }

    public override void Read(Stream stream)
    {
        CalibrationDueDate = stream.ReadDateTime();
    }

    public override void Write(Stream stream)
    {
        stream.WriteDateTime(CalibrationDueDate);
    }
}
