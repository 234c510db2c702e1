namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.WriteLogSyncPoint;

using System.IO;
using System.Text;
using Common;
using ExtensionMethods;
using TypeSerializers;

/// <summary>
/// Represents the request to write the sync point of the device log.
/// </summary>
/// <remarks>
/// Protocol Document Version: 1.32.0
/// Section: 5.40
/// </remarks>
public sealed record WriteLogSyncPointRequest : Message
{
    /// <summary>
    /// The user block revision of the entry to sync with.
    /// </summary>
    public uint UserBlockRevision { get; set; }

    /// <summary>
    /// The entry index in the user block to sync with.
    /// </summary>
    public byte UserEntryIndex { get; set; }

    /// <inheritdoc />
    public override void Read(Stream stream)
    {
        // The revision comes first and the one-byte index follows. Write must keep this order and
        // the uint width, or the index is read from the wrong bytes.
        this.UserBlockRevision = stream.Deserialize<uint>();
        // A single byte, so the index ranges from 0 to 255.
        this.UserEntryIndex = stream.ReadUInt8();
    }

    /// <inheritdoc />
    public override void Write(Stream stream)
    {
        // This mirrors Read: the uint revision, then the byte index.
        this.UserBlockRevision.Serialize(stream);
        stream.WriteUInt8(this.UserEntryIndex);
    }

    /// <inheritdoc />
    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append(nameof(WriteLogSyncPointRequest));
        builder.Append(" { ");
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }

        builder.Append('}');

        return builder.ToString();
    }

    /// <inheritdoc />
    protected override bool PrintMembers(StringBuilder builder)
    {
        // The base members lead. The comma is written only if the base printed any.
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append(nameof(this.UserBlockRevision));
        builder.Append(" = ");
        builder.Append(this.UserBlockRevision.ToString());

        builder.Append(", ");
        builder.Append(nameof(this.UserEntryIndex));
        builder.Append(" = ");
        builder.Append(this.UserEntryIndex.ToString());

        // Always true, so ToString adds a space before the closing brace.
        return true;
    }
}
