/*
 * Messages for setting one data block's synchronised flag: the request is a u32 index followed by
 * a one-byte flag, and the response carries no payload.
 */
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.Obsolete.DeviceCommands.WriteDataBlockSynchronisationStatus;

/// <summary>
/// Marks the data block at Index as synchronised or not (see ReadDataBlockInfoResponse).
/// </summary>
[Obsolete]
public sealed record WriteDataBlockSynchronisationStatusRequest : Message
{
    public uint Index { get; set; }
    public bool Synchronised { get; set; }

    public override void Read(Stream stream)
    {
        Index = stream.ReadUint();
        // Any non-zero byte reads as true, while writing always produces 0 or 1.
        Synchronised = stream.ReadBool();
    }

    public override void Write(Stream stream)
    {
        stream.WriteUint(Index);
        stream.WriteBool(Synchronised);
    }
}

[Obsolete]
public sealed record WriteDataBlockSynchronisationStatusResponse : Message
{
}
