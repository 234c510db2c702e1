/*
 * Carries the one date in the calibration-due-date response, read and written with the same stream
 * date helpers as its request.
 */
using System;
using System.IO;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.ExtensionMethods;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.WriteCalibrationDueDate;

public sealed record WriteCalibrationDueDateResponse : Message
{
    /// <summary>
    /// Holds the local current time until Read replaces it from the stream.
    /// </summary>
    public DateTime CalibrationDate { get; set; } = DateTime.Now;
    
    public override void Read(Stream stream)
    {
        CalibrationDate = stream.ReadDateTime();
    }

    public override void Write(Stream stream)
    {
        stream.WriteDateTime(CalibrationDate);
    }
}
