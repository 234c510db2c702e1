/*
 * Carries one date for the last-calibrated-date request, written to and read from a stream as a
 * single value by the date helpers.
 */
using System;
using System.IO;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.ExtensionMethods;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.WriteLastCalibratedDate;

public sealed record WriteLastCalibratedDateRequest : Message
{
    /// <summary>
    /// Starts at the local current time when constructed; Read overwrites it.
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
