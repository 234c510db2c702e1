/*
 * Carries one 32-bit duration for an obsolete request. Write and Read both go through the shared
 * type serializers, so the whole payload is just this one value.
 */
using System;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.TypeSerializers;



namespace Melnolin.DoseVision2.Devices.Protocol.Obsolete.DeviceCommands.StartTimedCount;
using global::System;
using global::System.IO;


[Obsolete]
public sealed record StartTimedCountRequest : Message
{
    public Int32 Duration { get; set; }
    public override void Write(Stream stream)
    {
        Duration.Serialize(stream);
    }
    public override void Read(Stream stream)
    {
        Duration = stream.Deserialize<Int32>();
    }
}
