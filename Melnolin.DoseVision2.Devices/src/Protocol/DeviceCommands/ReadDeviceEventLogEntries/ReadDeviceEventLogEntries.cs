using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.ExtensionMethods;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadDeviceEventLogEntries;

/// <summary>
/// The pointer of the first entry to read: u32 revision, u8 index.
/// </summary>
public sealed record ReadDeviceEventLogEntriesRequest : Message
{
    public uint Revision { get; set; }
    public byte Index { get; set; }

    public override void Read(Stream stream)
    {
        Revision = stream.ReadUInt32();
        Index = stream.ReadUInt8();
    }

    public override void Write(Stream stream)
    {
        stream.WriteUInt32(Revision);
        stream.WriteUInt8(Index);
    }
}

/// <summary>
/// The record layout FileEventLogDataSource reads from a file: requested pointer (u32, u8), next
/// pointer (u32, u8), i32 data size, then the data.
/// </summary>
public sealed record ReadDeviceEventLogEntriesResponse : Message
{
    public uint RequestedRevision { get; set; }
    public byte RequestedIndex { get; set; }
    public uint NextRevision { get; set; }
    public byte NextIndex { get; set; }
    public byte[] Data { get; set; } = Array.Empty<byte>();

    public override void Read(Stream stream)
    {
        RequestedRevision = stream.ReadUInt32();
        RequestedIndex = stream.ReadUInt8();
        NextRevision = stream.ReadUInt32();
        NextIndex = stream.ReadUInt8();
        Data = stream.Read(stream.ReadInt32());
    }

    public override void Write(Stream stream)
    {
        stream.WriteUInt32(RequestedRevision);
        stream.WriteUInt8(RequestedIndex);
        stream.WriteUInt32(NextRevision);
        stream.WriteUInt8(NextIndex);
        stream.WriteInt32(Data.Length);
        stream.Write(Data);
    }
}
