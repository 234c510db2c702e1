using System.Text;

using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.ExtensionMethods;
using Melnolin.DoseVision2.Devices.Protocol.TypeSerializers;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadWriteClock;

/// <summary>
/// Represents a clock read and/or write operation response from a device.
/// </summary>
public sealed record ReadWriteClockResponse : Message
{
    /// <inheritdoc />
    protected override Type EqualityContract => typeof(ReadWriteClockResponse);

    /// <summary>
    /// Gets or sets the clock value read from the device.
    /// </summary>
    public DateTime DateTime { get; set; }

    /// <summary>
    /// Gets or sets the offset to use when converting coordinated universal time (UTC) to local time on the device.
    /// </summary>
    public Devices.Enums.UtcOffset Offset { get; set; }

    /// <inheritdoc />
    public override void Read(Stream stream)
    {
        // Unlike the request, the response carries no clock set option. The layout is clock value,
        // then offset, the same order Write uses.
        this.DateTime = stream.ReadDateTime();
        this.Offset = stream.ReadEnum<Devices.Enums.UtcOffset>();
    }

    /// <inheritdoc />
    public override void Write(Stream stream)
    {
        stream.WriteDateTime(this.DateTime);
        stream.WriteEnum(this.Offset);
    }

    /// <inheritdoc />
    public override string ToString()
    {
        var sb = new StringBuilder();
        sb.Append("ReadWriteClockResponse");
        sb.Append(" { ");
        if (this.PrintMembers(sb))
        {
            sb.Append(' ');
        }
        sb.Append('}');

        return sb.ToString();
    }

    /// <inheritdoc />
    protected override bool PrintMembers(StringBuilder builder)
    {
        // A comma is added only after base members. With none, the text reads
        // "ReadWriteClockResponse { DateTime = ..., Offset = ... }".
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }
        builder.Append("DateTime = ");
        // The result is formatted with the current culture.
        builder.Append(this.DateTime.ToString());
        builder.Append(", Offset = ");
        builder.Append(this.Offset.ToString());

        // This is always true because DateTime and Offset are always printed.
        return true;
    }

    /// <inheritdoc />
    public override int GetHashCode()
    {
        int hashCode = base.GetHashCode();
        // Multiplying by -1521134295 overflows and wraps in an unchecked context. The fields
        // hashed here must stay in step with those compared in Equals.
        hashCode = (hashCode * -1521134295) + EqualityComparer<DateTime>.Default.GetHashCode(this.DateTime);
        hashCode = (hashCode * -1521134295) + EqualityComparer<Devices.Enums.UtcOffset>.Default.GetHashCode(this.Offset);

        return hashCode;
    }

    /// <inheritdoc />
    public bool Equals(ReadWriteClockResponse? other) => ReferenceEquals(this, other) || (
        base.Equals(other)
        && EqualityComparer<DateTime>.Default.Equals(this.DateTime, other.DateTime)
        && EqualityComparer<Devices.Enums.UtcOffset>.Default.Equals(this.Offset, other.Offset)
        );
}
