/*
 * Represents a request to start the charging logic with no payload fields of its own. Reading,
 * writing, equality and hashing are all inherited from the base Message, while this type supplies
 * its name for the text form and its own equality contract.
 */
using System;
using System.Text;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.StartChargingLogic;

public sealed record StartChargingLogicRequest : Message
{
    /// <summary>
    /// Lets record equality tell this request apart from StartChargingRequest, even though neither
    /// adds fields.
    /// </summary>
    protected override Type EqualityContract => typeof(StartChargingLogicRequest);

    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append("StartChargingLogicRequest");
        builder.Append(" { ");
        // Appends a space only when the base printed something, so an empty base gives
        // "StartChargingLogicRequest { }".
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

    public bool Equals(StartChargingLogicRequest? other)
    {
        // Relies entirely on the base comparison once the reference check fails.
        return (object)this == other || base.Equals(other);
    }

    private StartChargingLogicRequest(StartChargingLogicRequest original)
        : base(original)
    {
    }

    public StartChargingLogicRequest()
        : base()
    {
    }
}
