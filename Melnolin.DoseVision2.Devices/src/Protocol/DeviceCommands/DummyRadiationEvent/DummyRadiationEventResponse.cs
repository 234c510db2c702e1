/*
 * Mirrors the request's two fields, with the same stream layout, for the reply to that command.
 */
namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.DummyRadiationEvent;

using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using System.IO;

/// <summary>
/// Response for the DummyRadiationEvent command
/// </summary>
public sealed record DummyRadiationEventResponse : Message
{
    private long value;
    /// <summary>
    /// Value
    /// </summary>
    public long Value
    {
        get => value;
        // Without this. the parameter named value would be assigned to itself, leaving the field
        // unchanged.
        set => this.value = value;
    }
    private bool @bool;
    /// <summary>
    /// Bool
    /// </summary>
    public bool Bool
    {
        get => @bool;
        set => @bool = value;
    }
    /// <inheritdoc/>
    public override void Read(Stream stream)
    {
        // Reads in the same order as Write below, so a written response reads back unchanged.
        Value = stream.ReadInt64();
        Bool = stream.ReadBool();
    }
    /// <inheritdoc/>
    public override void Write(Stream stream)
    {
        stream.WriteInt64(Value);
        stream.WriteBool(Bool);
    }
}
