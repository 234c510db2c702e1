using System;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.ExtensionMethods;


namespace Melnolin.DoseVision2.Devices.Protocol.Obsolete.DeviceCommands.SendFirmwareBlock;
using global::System;
using global::System.IO;
using global::Melnolin.DoseVision2.Devices.Protocol.ExtensionMethods;

/// <summary>
/// Carries one numbered firmware block on the wire as a 32-bit block number, a 32-bit byte count
/// and then that many raw bytes. Write takes the count from Data's length and ignores Size, while
/// Read sets both Size and Data from the stream.
/// </summary>
public sealed record SendFirmwareBlockRequest : Message
{
    public Int32 BlockNumber { get; set; }

    public Int32 Size { get; set; }

    public Byte[] Data { get; set; } = Array.Empty<Byte>();
    public override void Read(Stream stream)
    {
        BlockNumber = (Int32)stream.ReadUint();
        UInt32 size = stream.ReadUint();
        // Rejects counts above Int32.MaxValue so the later cast to Size cannot become negative.
        if (size > (UInt32)Int32.MaxValue)
            throw new InvalidDataException("Firmware block size is out of range.");
        // On seekable streams this fails before reading when the count exceeds the bytes left,
        // e.g. a count of 100 with only 40 bytes remaining.
        if (stream.CanSeek && size > stream.Length - stream.Position)
            throw new EndOfStreamException("Firmware block size exceeds the remaining stream data.");
        Size = (Int32)size;
        using var buffer = new MemoryStream();
        for (Int32 i = 0; i < Size; ++i) buffer.WriteByte(stream.ReadUInt8());
        Data = buffer.ToArray();
    }
    public override void Write(Stream stream)
    {
        stream.WriteUint((UInt32)BlockNumber);
        // A null Data is written as a count of 0 followed by no bytes.
        stream.WriteUint((UInt32)(Data?.Length ?? 0));
        if (Data is not null)
            foreach (Byte data in Data)
                stream.WriteByte(data);
    }
}
