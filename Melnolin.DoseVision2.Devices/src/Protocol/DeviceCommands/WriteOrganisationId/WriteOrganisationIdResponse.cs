namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.WriteOrganisationId;

using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using Common;

/// <summary>
/// Represents the response to the <see cref="WriteOrganisationIdRequest" />.
/// </summary>
/// <remarks>
/// Protocol Document Version: 1.32.0
/// Section: 5.37
/// </remarks>
public sealed record WriteOrganisationIdResponse : IMessage
{
    /// <summary>
    /// The organisation identifier that was written to the device.
    /// </summary>
    public Guid OrganisationId { get; set; }

    /// <inheritdoc />
    public void Read(Stream stream)
    {
        // The payload is the single GUID echoed back. ReadGuid and WriteGuid must agree on its
        // byte order.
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
        builder.Append(nameof(WriteOrganisationIdResponse));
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
        // This guards against a stack overflow on deep nesting. There is no base call, since the
        // type only implements IMessage, and a sealed record without a record base requires
        // PrintMembers to be private.
        RuntimeHelpers.EnsureSufficientExecutionStack();
        builder.Append(nameof(this.OrganisationId));
        builder.Append(" = ");
        builder.Append(this.OrganisationId.ToString());
        return true;
    }
}
