/*
 * Matches the request record's layout: a single 32-bit duration, read and written through the same
 * shared type serializers.
 */
using System;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.TypeSerializers;



namespace Melnolin.DoseVision2.Devices.Protocol.Obsolete.DeviceCommands.StartTimedCount;
using global::System;
using global::System.IO;


[Obsolete]
public sealed record StartTimedCountResponse : Message
{
    public Int32 Duration { get; set; }
    public override void Read(Stream stream)
    {
        Duration = stream.Deserialize<Int32>();
    }
    public override void Write(Stream stream)
    {
        Duration.Serialize(stream);
    }
}
