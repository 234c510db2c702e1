/*
 * Represents a power-state command whose payload is a single byte holding a PowerState value. Read
 * and Write are mirror images, so a request written by one side and read back by the other keeps
 * its Mode. Equality, hashing and the text form each take the base Message state first and then
 * add Mode.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.Enums;
using Melnolin.DoseVision2.Devices.Protocol.ExtensionMethods;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.SetPowerState;

public sealed record SetPowerStateRequest : Message
{
    /// <summary>
    /// Backing store for Mode. Equals, GetHashCode and the copy constructor all read this field
    /// directly.
    /// </summary>
    private PowerState _mode;

    protected override Type EqualityContract => typeof(SetPowerStateRequest);

    public PowerState Mode
    {
        get => _mode;
        set => _mode = value;
    }

    public override void Read(Stream stream)
    {
        // Exactly one byte is consumed and cast to PowerState, so a byte with no named member
        // still becomes a PowerState holding that number.
        Mode = (PowerState)stream.ReadUInt8();
    }

    public override void Write(Stream stream)
    {
        stream.WriteUInt8((byte)Mode);
    }

    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append("SetPowerStateRequest");
        builder.Append(" { ");
        // PrintMembers here always returns true, so a closing space is added, giving text such as
        // "SetPowerStateRequest { Mode = X }" when the base prints nothing.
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
        builder.Append("Mode = ");
        builder.Append(Mode.ToString());
        return true;
    }

    public override int GetHashCode()
    {
        // Starts from the base hash, multiplies by a fixed constant, then adds the Mode hash, so
        // requests that differ only in Mode usually hash differently.
        return base.GetHashCode() * -1521134295 + EqualityComparer<PowerState>.Default.GetHashCode(_mode);
    }

    public bool Equals(SetPowerStateRequest? other)
    {
        // other._mode is read only after base.Equals has returned true for the same object.
        return (object)this == other || (base.Equals(other) && EqualityComparer<PowerState>.Default.Equals(_mode, other._mode));
    }

    private SetPowerStateRequest(SetPowerStateRequest original)
        : base(original)
    {
        _mode = original._mode;
    }

    public SetPowerStateRequest()
        : base()
    {
    }
}
