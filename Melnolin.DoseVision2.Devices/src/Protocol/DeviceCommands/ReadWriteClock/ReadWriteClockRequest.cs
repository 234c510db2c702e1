using System.Text;

using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.Enums;
using Melnolin.DoseVision2.Devices.Protocol.ExtensionMethods;
using Melnolin.DoseVision2.Devices.Protocol.TypeSerializers;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadWriteClock;

/// <summary>
/// Represents an request to perform a clock read and/or write operation on a device.
/// </summary>
public sealed record ReadWriteClockRequest : Message
{
    /// <inheritdoc />
    protected override Type EqualityContract => typeof(ReadWriteClockRequest);

    /// <summary>
    /// Gets or sets the device clock write operation to perform.
    /// </summary>
    public ClockSetOptions ClockSetOption { get; set; }

    /// <summary>
    /// Gets or sets the clock value to write to the device.
    /// </summary>
    public DateTime DateTime { get; set; }

    /// <summary>
    /// Gets or sets the offset to use when converting coordinated universal time (UTC) to local time on the device.
    /// </summary>
    public Devices.Enums.UtcOffset Offset { get; set; }

    /// <inheritdoc />
    public override void Read(Stream stream)
    {
        // Fields are read in exactly the order Write emits them: option, clock value, offset.
        // Changing the order on either side shifts every later field in the stream.
        this.ClockSetOption = stream.ReadEnum<ClockSetOptions>();
        this.DateTime = stream.ReadDateTime();
        this.Offset = stream.ReadEnum<Devices.Enums.UtcOffset>();
    }

    /// <inheritdoc />
    public override void Write(Stream stream)
    {
        // This must stay in the same order as Read.
        stream.WriteEnum(this.ClockSetOption);
        stream.WriteDateTime(this.DateTime);
        stream.WriteEnum(this.Offset);
    }

    /// <inheritdoc />
    public override string ToString()
    {
        var sb = new StringBuilder();
        sb.Append("ReadWriteClockRequest");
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
        // The separator is added only if the base printed something, so the text never starts with
        // a stray comma.
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }
        builder.Append("ClockSetOption = ");
        builder.Append(this.ClockSetOption.ToString());
        builder.Append(", DateTime = ");
        // DateTime.ToString uses the current culture, so this text can differ between machines.
        builder.Append(this.DateTime.ToString());
        builder.Append(", Offset = ");
        builder.Append(this.Offset.ToString());

        // This always returns true because this record always prints its own three members.
        return true;
    }

    /// <inheritdoc />
    public override int GetHashCode()
    {
        int hashCode = base.GetHashCode();
        // Each field is folded in with the same multiplier, in declaration order. A field added to
        // Equals must be added here too so that equal records get equal hashes.
        hashCode = (hashCode * -1521134295) + EqualityComparer<ClockSetOptions>.Default.GetHashCode(this.ClockSetOption);
        hashCode = (hashCode * -1521134295) + EqualityComparer<DateTime>.Default.GetHashCode(this.DateTime);
        hashCode = (hashCode * -1521134295) + EqualityComparer<Devices.Enums.UtcOffset>.Default.GetHashCode(this.Offset);

        return hashCode;
    }

    /// <inheritdoc />
    public bool Equals(ReadWriteClockRequest? other) => ReferenceEquals(this, other) || (
        base.Equals(other)
        && EqualityComparer<ClockSetOptions>.Default.Equals(this.ClockSetOption, other.ClockSetOption)
        && EqualityComparer<DateTime>.Default.Equals(this.DateTime, other.DateTime)
        && EqualityComparer<Devices.Enums.UtcOffset>.Default.Equals(this.Offset, other.Offset)
        );
}
