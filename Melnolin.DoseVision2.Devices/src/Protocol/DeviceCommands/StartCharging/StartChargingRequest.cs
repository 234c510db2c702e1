/*
 * Represents a charging-start command with no payload fields of its own. Serialization, equality
 * and hashing all come from the base Message, and this type adds only its own name and equality
 * contract.
 */
using System;
using System.Text;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.StartCharging;

public sealed record StartChargingRequest : Message
{
    /// <summary>
    /// Keeps this type distinct from other field-less messages whose base state matches.
    /// </summary>
    protected override Type EqualityContract => typeof(StartChargingRequest);

    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append("StartChargingRequest");
        builder.Append(" { ");
        // A space is added only when the base printed members, so an empty base yields
        // "StartChargingRequest { }".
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

    public bool Equals(StartChargingRequest? other)
    {
        // Equality reduces to the base comparison, which also checks the contract declared above.
        return (object)this == other || base.Equals(other);
    }

    private StartChargingRequest(StartChargingRequest original)
        : base(original)
    {
    }

    public StartChargingRequest()
        : base()
    {
    }
}
