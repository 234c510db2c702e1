using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.ExtensionMethods;
using Melnolin.DoseVision2.Devices.Protocol.Types;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.WriteUser;

/// <summary>
/// The response from a request to write user identifier data to the Melnolin Device.
/// </summary>
public sealed record WriteUserResponse : Message
{
    /// <inheritdoc />
    public override void Read(Stream stream)
    {
        // This uses the same layout as WriteUserRequest: the GUID first, then the name at a fixed
        // width of 20.
        Id = stream.ReadGuid();
        DisplayName = stream.ReadFixedLengthAsciiString(20);
    }

    /// <inheritdoc />
    public override void Write(Stream stream)
    {
        // Write must keep the field order and width used by Read, or a round trip puts the name on
        // the wrong bytes.
        stream.WriteGuid(Id);
        stream.WriteFixedLengthAsciiString(DisplayName, 20);
    }

    /// <summary>
    /// Gets or sets the uuid of the user whose identifiers are being written.
    /// </summary>
    public Guid Id { get; set; }

    /// <summary>
    /// String that identifies the user.
    /// </summary>
    public string DisplayName { get; set; } = null!;
}
