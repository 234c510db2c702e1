/*
 * Represents the reply to a charging-start command with no fields of its own. Its wire content,
 * equality and hash all come from the base Message, and this type contributes only its name and
 * equality contract.
 */
using System;
using System.Text;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.StartCharging;

public sealed record StartChargingResponse : Message
{
    /// <summary>
    /// Separates this reply from the field-less request of the same command in record equality.
    /// </summary>
    protected override Type EqualityContract => typeof(StartChargingResponse);

    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append("StartChargingResponse");
        builder.Append(" { ");
        // With no base members, the text is "StartChargingResponse { }".
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }
        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        return base.PrintMembers(builder);
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    public bool Equals(StartChargingResponse? other)
    {
        // Two instances are equal exactly when the base comparison says so.
        return (object)this == other || base.Equals(other);
    }

    private StartChargingResponse(StartChargingResponse original)
        : base(original)
    {
    }

    public StartChargingResponse()
        : base()
    {
    }
}
