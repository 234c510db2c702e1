/*
 * Encodes and decodes a timed count reply of five fields through the generic
 * ProtocolTypeSerialization calls, with each field's type deciding its encoding: byte, int, int,
 * float, uint. Write and Read walk the fields in the same order, Status, Duration, Elapsed,
 * CountRate and DoseRate, so the bytes one produces are the bytes the other expects.
 */
using System;
using System.IO;

using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.TypeSerializers;

namespace Melnolin.DoseVision2.Devices.Protocol.Obsolete.DeviceCommands.ReadTimedCount
{
    /// <summary>
    /// Represents a response to a request to read timed count.
    /// </summary>
    [Obsolete]
    public sealed record ReadTimedCountResponse : Message
    {
        public byte Status { get; set; }
        public int Duration { get; set; }
        public int Elapsed { get; set; }
        public float CountRate { get; set; }
        public uint DoseRate { get; set; }

        public override void Write(Stream stream)
        {
            ProtocolTypeSerialization.Serialize(Status, stream);
            ProtocolTypeSerialization.Serialize(Duration, stream);
            ProtocolTypeSerialization.Serialize(Elapsed, stream);
            ProtocolTypeSerialization.Serialize(CountRate, stream);
            ProtocolTypeSerialization.Serialize(DoseRate, stream);
        }

        /// <summary>
        /// Each explicit type argument must match the type Write used for that property, because
        /// Deserialize is told which type to read.
        /// </summary>
        public override void Read(Stream stream)
        {
            Status = ProtocolTypeSerialization.Deserialize<byte>(stream);
            Duration = ProtocolTypeSerialization.Deserialize<int>(stream);
            Elapsed = ProtocolTypeSerialization.Deserialize<int>(stream);
            CountRate = ProtocolTypeSerialization.Deserialize<float>(stream);
            DoseRate = ProtocolTypeSerialization.Deserialize<uint>(stream);
        }
    }
}
