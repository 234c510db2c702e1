using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.Types;
using Melnolin.DoseVision2.Devices.Protocol.TypeSerializers;

namespace Melnolin.DoseVision2.Devices.Protocol.Obsolete.DeviceCommands.BeginFirmwareUpdate;

/// <summary>
/// Represents a response to the BeginFirmwareUpdate command.
/// </summary>
[Obsolete]
public sealed record BeginFirmwareUpdateResponse : Message
{
    /// <inheritdoc />
    public override void Read(Stream stream)
    {
        Size = stream.ReadUint();
        // Major and minor each take a full uint on the wire but are narrowed to byte, keeping only
        // the low 8 bits; 261 becomes 5.
        var major = stream.ReadUint();
        var minor = stream.ReadUint();
        // Patch isn't read from the stream, so it is always 0 after Read.
        Version = new FirmwareVersion((byte)major, (byte)minor, 0);
        // After the version come the hex CRC, the encrypted CRC and the error code, in the order
        // Write emits them.
        HexCrc32 = stream.ReadUint();
        EncryptedCrc32 = stream.ReadUint();
        ErrorCode = stream.ReadUint();
    }

    /// <inheritdoc />
    public override void Write(Stream stream)
    {
        stream.WriteUint(Size);
        ProtocolTypeSerialization.Serialize(Version, stream);
        stream.WriteUint(HexCrc32);
        stream.WriteUint(EncryptedCrc32);
        stream.WriteUint(ErrorCode);
    }

    /// <summary>
    /// Gets or sets the size.
    /// </summary>
    public uint Size { get; set; }

    /// <summary>
    /// Gets or sets the version.
    /// </summary>
    public FirmwareVersion Version { get; set; } = FirmwareVersion.Default;

    /// <summary>
    /// Gets or sets CRC of the Hex file data.
    /// </summary>
    public uint HexCrc32 { get; set; }

    /// <summary>
    /// Gets or sets CRC of the file data after encryption.
    /// </summary>
    public uint EncryptedCrc32 { get; set; }

    /// <summary>
    /// Gets or sets the error code.
    /// </summary>
    public uint ErrorCode { get; set; }
}
