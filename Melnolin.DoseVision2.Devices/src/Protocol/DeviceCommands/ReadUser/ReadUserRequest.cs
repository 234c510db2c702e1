using System.Text;

using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadUser;

/// <summary>
/// Represents an request to perform a read user operation on a device.
/// </summary>
public sealed record ReadUserRequest : Message
{
    /// <inheritdoc />
    protected override Type EqualityContract => typeof(ReadUserRequest);

    /// <inheritdoc />
    public override string ToString()
    {
        // The type name is a literal, so renaming this record needs this string changed too.
        var sb = new StringBuilder();
        sb.Append("ReadUserRequest");
        sb.Append(" { ");
        // When PrintMembers returns false the text is "ReadUserRequest { }". Otherwise a space
        // precedes the brace.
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
    public bool Equals(ReadUserRequest? other) => ReferenceEquals(this, other) || base.Equals(other);
}
