using System.Text;

using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ResetAccumulateDose;

/// <summary>
/// Represents an acknowledgement that a reset accumulate dose operation has been performed on a device..
/// </summary>
public sealed record ResetAccumulateDoseResponse : Message
{
    /// <inheritdoc />
    protected override Type EqualityContract => typeof(ResetAccumulateDoseResponse);

    /// <inheritdoc />
    public override string ToString()
    {
        // The name is written literally, so a rename of this record has to be repeated in this
        // string.
        var sb = new StringBuilder();
        sb.Append("ResetAccumulateDoseResponse");
        sb.Append(" { ");
        // If PrintMembers returns false the result is "ResetAccumulateDoseResponse { }"; otherwise
        // a space follows the members.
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
    public bool Equals(ResetAccumulateDoseResponse? other) => ReferenceEquals(this, other) || base.Equals(other);
}
