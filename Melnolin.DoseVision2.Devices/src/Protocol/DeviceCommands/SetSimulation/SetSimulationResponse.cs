/*
 * Represents the reply to a simulation command and carries no fields of its own. Read and Write
 * are not overridden, so its content on the wire is whatever the base Message defines.
 */
using System;
using System.Text;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.SetSimulation;

public sealed record SetSimulationResponse : Message
{
    /// <summary>
    /// Because record equality compares this contract, a SetSimulationResponse never equals another
    /// empty message type with the same base state.
    /// </summary>
    protected override Type EqualityContract => typeof(SetSimulationResponse);

    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append("SetSimulationResponse");
        builder.Append(" { ");
        // PrintMembers returns only the base result, so with no base members the text is
        // "SetSimulationResponse { }".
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

    public bool Equals(SetSimulationResponse? other)
    {
        // Everything beyond the reference check, including the type check through
        // EqualityContract, is left to the base.
        return (object)this == other || base.Equals(other);
    }

    private SetSimulationResponse(SetSimulationResponse original)
        : base(original)
    {
    }

    public SetSimulationResponse()
        : base()
    {
    }
}
