/*
 * Defines a request message whose whole payload is one uint key, which Write sends and Read takes
 * back through ProtocolTypeSerialization.
 */
using System.IO;

using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.TypeSerializers;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ClearAllMemory;

public sealed record ClearAllMemoryRequest : Message
{
    private const uint CLEAR_ALL_MEMORY_KEY = 0xC18C2878;

    private uint _key;

    public uint Key
    {
        get => _key;
        set => _key = value;
    }

    public override void Read(Stream stream)
    {
        Key = ProtocolTypeSerialization.Deserialize<uint>(stream);
    }

    public override void Write(Stream stream)
    {
        ProtocolTypeSerialization.Serialize<uint>(Key, stream);
    }

    public ClearAllMemoryRequest()
    {
        // A new request carries this preset key until Read overwrites it with the value taken from
        // the stream.
        _key = CLEAR_ALL_MEMORY_KEY;
    }
}
