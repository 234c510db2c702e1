/*
 * Represents the reply to a start-charging-logic request, carrying a single Success flag. The flag
 * is read and written through ProtocolTypeSerialization, so its size and encoding on the wire
 * follow that serializer's rules for bool. Equality, hashing and the text form include the base
 * state followed by Success.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.TypeSerializers;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.StartChargingLogic;

public sealed record StartChargingLogicResponse : Message
{
    /// <summary>
    /// Backing store for Success, read directly by Equals, GetHashCode and the copy constructor.
    /// </summary>
    private bool _success;

    protected override Type EqualityContract => typeof(StartChargingLogicResponse);

    public bool Success
    {
        get => _success;
        set => _success = value;
    }

    public override void Read(Stream stream)
    {
        // Read and Write both use the bool serializer, so the flag round-trips as long as both
        // sides share that encoding.
        Success = ProtocolTypeSerialization.Deserialize<bool>(stream);
    }

    public override void Write(Stream stream)
    {
        ProtocolTypeSerialization.Serialize(Success, stream);
    }

    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append("StartChargingLogicResponse");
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
        // bool.ToString produces "True" or "False", giving text such as
        // "StartChargingLogicResponse { Success = True }".
        builder.Append(Success.ToString());
        return true;
    }

    public override int GetHashCode()
    {
        // Combines the base hash with the flag's hash using the same constant as the other
        // messages.
        return base.GetHashCode() * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(_success);
    }

    public bool Equals(StartChargingLogicResponse? other)
    {
        // other._success is compared only after the base equality has passed.
        return (object)this == other || (base.Equals(other) && EqualityComparer<bool>.Default.Equals(_success, other._success));
    }

    /// <summary>
    /// Copies the flag after the base copy.
    /// </summary>
    private StartChargingLogicResponse(StartChargingLogicResponse original)
        : base(original)
    {
        _success = original._success;
    }

    public StartChargingLogicResponse()
        : base()
    {
    }
}
