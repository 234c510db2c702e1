namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.WriteOrganisationId;

using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using Common;

/// <summary>
/// Represents the request to write the organisation identifier to the device.
/// </summary>
/// <remarks>
/// Protocol Document Version: 1.32.0
/// Section: 5.37
/// </remarks>
public sealed record WriteOrganisationIdRequest : IMessage
{
    /// <summary>
    /// The organisation identifier to write.
    /// </summary>
    public Guid OrganisationId { get; set; }

    /// <inheritdoc />
    public void Read(Stream stream)
    {
        // The whole payload is this one GUID. Its byte layout is set by ReadGuid and must match
        // WriteGuid.
        this.OrganisationId = stream.ReadGuid();
    }

    /// <inheritdoc />
    public void Write(Stream stream)
    {
        stream.WriteGuid(this.OrganisationId);
    }

    /// <inheritdoc />
    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append(nameof(WriteOrganisationIdRequest));
        builder.Append(" { ");
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }

        builder.Append('}');

        return builder.ToString();
    }

    /// <inheritdoc />
    private bool PrintMembers(StringBuilder builder)
    {
        // This throws InsufficientExecutionStackException instead of overflowing the stack when
        // printing nests too deeply. There is no base to call, because this sealed record has no
        // record base, and so PrintMembers must be private.
        RuntimeHelpers.EnsureSufficientExecutionStack();
        builder.Append(nameof(this.OrganisationId));
        builder.Append(" = ");
        builder.Append(this.OrganisationId.ToString());
        return true;
    }
}
