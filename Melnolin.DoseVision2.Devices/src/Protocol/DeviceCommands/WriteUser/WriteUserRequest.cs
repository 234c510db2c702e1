using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.ExtensionMethods;
using Melnolin.DoseVision2.Devices.Protocol.Types;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.WriteUser;

/// <summary>
/// Represents a request to write user identifier data to the Melnolin Device.
/// </summary>
public sealed record WriteUserRequest : Message
{
    /// <inheritdoc />
    public override void Read(Stream stream)
    {
        // Read order must mirror Write: the GUID first, then the name, so both sides agree on byte
        // offsets.
        Id = stream.ReadGuid();
        DisplayName = stream.ReadFixedLengthAsciiString(20);
    }

    /// <inheritdoc />
    public override void Write(Stream stream)
    {
        stream.WriteGuid(Id);
        // The width of 20 must equal the one used in Read, or every later byte is misaligned.
        stream.WriteFixedLengthAsciiString(DisplayName, 20);
    }

    /// <summary>
    /// Gets or sets the UUID.
    /// </summary>
    public Guid Id { get; set; }

    /// <summary>
    /// String that identifies the user.
    /// </summary>
    public string DisplayName { get; set; } = null!;
}
