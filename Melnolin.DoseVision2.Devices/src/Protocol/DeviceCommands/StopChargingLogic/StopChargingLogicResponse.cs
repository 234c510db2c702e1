/*
 * Represents the reply to a stop-charging-logic request, carrying one Success flag. It matches the
 * start reply field for field: the flag goes through ProtocolTypeSerialization in Read and Write,
 * and equality, hashing and the text form cover the base state and then Success.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.TypeSerializers;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.StopChargingLogic;

public sealed record StopChargingLogicResponse : Message
{
    /// <summary>
    /// Holds the Success value used by equality, hashing and copying.
    /// </summary>
    private bool _success;

    /// <summary>
    /// Keeps this reply unequal to StartChargingLogicResponse even when both hold the same flag.
    /// </summary>
    protected override Type EqualityContract => typeof(StopChargingLogicResponse);

    public bool Success
    {
        get => _success;
        set => _success = value;
    }

    public override void Read(Stream stream)
    {
        // The single field is the whole payload, so Read and Write need no ordering beyond this
        // one call each.
        Success = ProtocolTypeSerialization.Deserialize<bool>(stream);
    }

    public override void Write(Stream stream)
    {
        ProtocolTypeSerialization.Serialize(Success, stream);
    }

    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append("StopChargingLogicResponse");
        builder.Append(" { ");
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }
        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }
        builder.Append("Success = ");
        // Printed as "True" or "False", for example "StopChargingLogicResponse { Success = False
        // }".
        builder.Append(Success.ToString());
        return true;
    }

    public override int GetHashCode()
    {
        // The base hash times the constant, plus the flag's hash.
        return base.GetHashCode() * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(_success);
    }

    public bool Equals(StopChargingLogicResponse? other)
    {
        // The flag is compared only after the base, including its contract check, reports a match.
        return (object)this == other || (base.Equals(other) && EqualityComparer<bool>.Default.Equals(_success, other._success));
    }

    /// <summary>
    /// Copies the flag so a copy reports the same outcome.
    /// </summary>
    private StopChargingLogicResponse(StopChargingLogicResponse original)
        : base(original)
    {
        _success = original._success;
    }

    public StopChargingLogicResponse()
        : base()
    {
    }
}
