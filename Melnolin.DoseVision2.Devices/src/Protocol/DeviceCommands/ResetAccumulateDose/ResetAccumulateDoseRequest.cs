/*
 * Declares a sealed record request to reset the accumulated dose that adds no fields of its own,
 * so its formatting, hashing and equality all defer to the base Message.
 */
using System.Text;

using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ResetAccumulateDose;

/// <summary>
/// Represents an request to perform a reset accumulate dose operation on a device.
/// </summary>
public sealed record ResetAccumulateDoseRequest : Message
{
    /// <inheritdoc />
    protected override Type EqualityContract => typeof(ResetAccumulateDoseRequest);

    /// <inheritdoc />
    public override string ToString()
    {
        var sb = new StringBuilder();
        sb.Append("ResetAccumulateDoseRequest");
        sb.Append(" { ");
        // The space before the closing brace is added only when the base reports it printed
        // members, so a base with none yields "ResetAccumulateDoseRequest { }".
        if (this.PrintMembers(sb))
        {
            sb.Append(' ');
        }
        sb.Append('}');

        return sb.ToString();
    }

    /// <inheritdoc />
    protected override bool PrintMembers(StringBuilder builder) => base.PrintMembers(builder);

    /// <inheritdoc />
    public override int GetHashCode() => base.GetHashCode();

    /// <inheritdoc />
    public bool Equals(ResetAccumulateDoseRequest? other) => ReferenceEquals(this, other) || base.Equals(other);
}
