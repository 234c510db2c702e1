using System.Text;

using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ResetPeakDoseRate;

/// <summary>
/// Represents an request to perform a reset peak dose rate operation on a device.
/// </summary>
public sealed record ResetPeakDoseRateRequest : Message
{
    /// <inheritdoc />
    protected override Type EqualityContract => typeof(ResetPeakDoseRateRequest);

    /// <inheritdoc />
    public override string ToString()
    {
        // The type name is a string literal, not GetType().Name, so renaming this record leaves
        // the old name in its text.
        var sb = new StringBuilder();
        sb.Append("ResetPeakDoseRateRequest");
        sb.Append(" { ");
        // The space before the closing brace is added only when PrintMembers reports that it wrote
        // something.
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
    public bool Equals(ResetPeakDoseRateRequest? other) => ReferenceEquals(this, other) || base.Equals(other);
}
