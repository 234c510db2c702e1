/*
 * Represents the reply to a power-state command, whose payload is one byte. That byte is kept as a
 * raw byte rather than a PowerState, so any value the device sends back is stored, compared and
 * printed as a plain number.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.ExtensionMethods;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.SetPowerState;

public sealed record SetPowerStateResponse : Message
{
    private byte _mode;

    protected override Type EqualityContract => typeof(SetPowerStateResponse);

    /// <summary>
    /// Unlike the request's Mode, this is an untyped byte, so no enum name appears in the text
    /// form.
    /// </summary>
    public byte Mode
    {
        get => _mode;
        set => _mode = value;
    }

    public override void Read(Stream stream)
    {
        // Consumes exactly one byte, and Write emits exactly one, so the two stay symmetric.
        Mode = stream.ReadUInt8();
    }

    public override void Write(Stream stream)
    {
        stream.WriteUInt8(Mode);
    }

    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append("SetPowerStateResponse");
        builder.Append(" { ");
        // Members are always printed, giving text such as "SetPowerStateResponse { Mode = 2 }"
        // when the base adds nothing.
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
        // Uses the same combining step as the request: base hash times the constant, plus the hash
        // of the byte.
        return base.GetHashCode() * -1521134295 + EqualityComparer<byte>.Default.GetHashCode(_mode);
    }

    public bool Equals(SetPowerStateResponse? other)
    {
        return (object)this == other || (base.Equals(other) && EqualityComparer<byte>.Default.Equals(_mode, other._mode));
    }

    /// <summary>
    /// Copies the base state first and then the single byte field.
    /// </summary>
    private SetPowerStateResponse(SetPowerStateResponse original)
        : base(original)
    {
        _mode = original._mode;
    }

    public SetPowerStateResponse()
        : base()
    {
    }
}
