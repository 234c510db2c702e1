/*
 * Holds three unsigned readings, accumulated dose, dose rate and counts per second, and moves them
 * between this record and a stream through ProtocolTypeSerialization. Read and Write handle the
 * three values in the same fixed order, and that order is the layout on the stream, so changing
 * one method without the other breaks round trips. The setters are public, so a caller can fill in
 * a response and then write it.
 */
using System;
using System.IO;
using System.Text.Json;
using Melnolin.DoseVision2.Devices.Protocol;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.TypeSerializers;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadMeasurement;

public sealed record ReadMeasurementResponse : Message
{
#pragma warning disable CS0612 // Type or member is obsolete
    /// <summary>
    /// Stored as the raw unsigned value from the stream; this record applies no scaling or unit
    /// conversion.
    /// </summary>
    public uint AccumulatedDose { get; set; }
#pragma warning restore CS0612 // Type or member is obsolete

#pragma warning disable CS0612 // Type or member is obsolete
    public uint DoseRate { get; set; }
#pragma warning restore CS0612 // Type or member is obsolete

#pragma warning disable CS0612 // Type or member is obsolete
    public uint CountsPerSecond { get; set; }
#pragma warning restore CS0612 // Type or member is obsolete
    
    /// <summary>
    /// Reads the three values in declaration order and stores each one as returned, with no length
    /// check or range validation here.
    /// </summary>
    public override void Read(Stream stream)
    {
#pragma warning disable CS0612 // Type or member is obsolete
        AccumulatedDose = ProtocolTypeSerialization.Deserialize<uint>(stream);
#pragma warning restore CS0612 // Type or member is obsolete

#pragma warning disable CS0612 // Type or member is obsolete
        DoseRate = ProtocolTypeSerialization.Deserialize<uint>(stream);
#pragma warning restore CS0612 // Type or member is obsolete

#pragma warning disable CS0612 // Type or member is obsolete
        CountsPerSecond = ProtocolTypeSerialization.Deserialize<uint>(stream);
#pragma warning restore CS0612 // Type or member is obsolete
    }
    
    /// <summary>
    /// Writes the current property values in the same order Read expects, including zeros for any
    /// property that was never set.
    /// </summary>
    public override void Write(Stream stream)
    {
#pragma warning disable CS0612 // Type or member is obsolete
        ProtocolTypeSerialization.Serialize(AccumulatedDose, stream);
#pragma warning restore CS0612 // Type or member is obsolete

#pragma warning disable CS0612 // Type or member is obsolete
        ProtocolTypeSerialization.Serialize(DoseRate, stream);
#pragma warning restore CS0612 // Type or member is obsolete

#pragma warning disable CS0612 // Type or member is obsolete
        ProtocolTypeSerialization.Serialize(CountsPerSecond, stream);
#pragma warning restore CS0612 // Type or member is obsolete
    }
}
