/*
 * Represents a simulation command with three payload fields written in a fixed order:
 * SimulationMode, Enabled and Value. SimulationMode and Value go through
 * ProtocolTypeSerialization, while Enabled is written as one raw byte between them. Read must
 * consume the fields in the same order Write produces them, or every later field shifts. Equality,
 * hashing and the text form cover all three fields after the base state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.Enums;
using Melnolin.DoseVision2.Devices.Protocol.ExtensionMethods;
using Melnolin.DoseVision2.Devices.Protocol.TypeSerializers;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.SetSimulation;

public sealed record SetSimulationRequest : Message
{
    private SimulationMode _simulationMode;

    /// <summary>
    /// Stored as a byte rather than a bool, so values other than 0 and 1 are kept as received.
    /// </summary>
    private byte _enabled;

    private uint _value;

    protected override Type EqualityContract => typeof(SetSimulationRequest);

    public SimulationMode SimulationMode
    {
        get => _simulationMode;
        set => _simulationMode = value;
    }

    public byte Enabled
    {
        get => _enabled;
        set => _enabled = value;
    }

    public uint Value
    {
        get => _value;
        set => _value = value;
    }

    public override void Read(Stream stream)
    {
        // The field order matches Write. Reordering either method alone would make Enabled and
        // Value read the wrong bytes.
        SimulationMode = ProtocolTypeSerialization.Deserialize<SimulationMode>(stream);
        Enabled = stream.ReadUInt8();
        Value = ProtocolTypeSerialization.Deserialize<uint>(stream);
    }

    public override void Write(Stream stream)
    {
        ProtocolTypeSerialization.Serialize(SimulationMode, stream);
        // Enabled bypasses ProtocolTypeSerialization and is written directly as one byte.
        stream.WriteUInt8(Enabled);
        ProtocolTypeSerialization.Serialize(Value, stream);
    }

    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append("SetSimulationRequest");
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
        // With a base that prints nothing, the result reads like "SetSimulationRequest {
        // SimulationMode = X, Enabled = 1, Value = 500 }".
        builder.Append("SimulationMode = ");
        builder.Append(SimulationMode.ToString());
        builder.Append(", Enabled = ");
        builder.Append(Enabled.ToString());
        builder.Append(", Value = ");
        builder.Append(Value.ToString());
        return true;
    }

    public override int GetHashCode()
    {
        // Folds the fields as ((h*k + a)*k + b)*k + c, where h is the base hash and k is
        // -1521134295. The products wrap in int arithmetic unless the project enables checked
        // mode.
        return ((base.GetHashCode() * -1521134295 + EqualityComparer<SimulationMode>.Default.GetHashCode(_simulationMode)) * -1521134295 + EqualityComparer<byte>.Default.GetHashCode(_enabled)) * -1521134295 + EqualityComparer<uint>.Default.GetHashCode(_value);
    }

    public bool Equals(SetSimulationRequest? other)
    {
        // Each field is compared in declaration order, and the comparison stops at the first
        // mismatch.
        return (object)this == other || (base.Equals(other) && EqualityComparer<SimulationMode>.Default.Equals(_simulationMode, other._simulationMode) && EqualityComparer<byte>.Default.Equals(_enabled, other._enabled) && EqualityComparer<uint>.Default.Equals(_value, other._value));
    }

    /// <summary>
    /// Copies all three fields after the base copy, so a copy carries the same payload.
    /// </summary>
    private SetSimulationRequest(SetSimulationRequest original)
        : base(original)
    {
        _simulationMode = original._simulationMode;
        _enabled = original._enabled;
        _value = original._value;
    }

    public SetSimulationRequest()
        : base()
    {
    }
}
