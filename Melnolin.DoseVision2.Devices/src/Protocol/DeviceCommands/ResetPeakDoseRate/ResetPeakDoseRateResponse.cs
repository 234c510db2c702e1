using System.Text;

using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ResetPeakDoseRate;

/// <summary>
/// Represents an acknowledgement that a reset peak dose rate operation has been performed on a device..
/// </summary>
public sealed record ResetPeakDoseRateResponse : Message
{
    /// <inheritdoc />
    protected override Type EqualityContract => typeof(ResetPeakDoseRateResponse);

    /// <inheritdoc />
    public override string ToString()
    {
        // The name is written literally, so a rename of this record has to be repeated in this
        // string.
        var sb = new StringBuilder();
        sb.Append("ResetPeakDoseRateResponse");
        sb.Append(" { ");
        // If PrintMembers returns false the result is "ResetPeakDoseRateResponse { }"; otherwise a
        // space follows the members.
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
    public bool Equals(ResetPeakDoseRateResponse? other) => ReferenceEquals(this, other) || base.Equals(other);
}
