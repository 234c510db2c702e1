namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.WritePeakDoseRateResetBehavior;

using System.IO;
using System.Text;
using Common;
using Enums;
using TypeSerializers;

/// <summary>
/// Represents the request to write the peak dose rate reset behavior of the device.
/// </summary>
/// <remarks>
/// Protocol Document Version: 1.32.0
/// Section: 5.24
/// </remarks>
public sealed record WritePeakDoseRateResetBehaviorRequest : Message
{
    /// <summary>
    /// The behavior mode to write to the device.
    /// </summary>
    public DevicePeakDoseRateResetBehavior Behavior { get; set; }

    /// <summary>
    /// A Boolean value defining if the device can be reset directly on the device.
    /// </summary>
    public bool AllowOnDeviceReset { get; set; }

    /// <inheritdoc />
    public override void Read(Stream stream)
    {
        // The behaviour comes before the reset flag on the wire. Write mirrors this order, so
        // reordering one side without the other corrupts both fields.
        this.Behavior = stream.ReadEnum<DevicePeakDoseRateResetBehavior>();
        this.AllowOnDeviceReset = stream.ReadBool();
    }

    /// <inheritdoc />
    public override void Write(Stream stream)
    {
        // This must stay in the same order as Read: enum first, then the flag.
        stream.WriteEnum(this.Behavior);
        stream.WriteBool(this.AllowOnDeviceReset);
    }

    /// <inheritdoc />
    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append(nameof(WritePeakDoseRateResetBehaviorRequest));
        builder.Append(" { ");
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }

        builder.Append('}');

        return builder.ToString();
    }

    /// <inheritdoc />
    protected override bool PrintMembers(StringBuilder builder)
    {
        // The separator is only needed when the base printed members of its own.
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append(nameof(this.Behavior));
        builder.Append(" = ");
        builder.Append(this.Behavior.ToString());

        builder.Append(", ");
        builder.Append(nameof(this.AllowOnDeviceReset));
        builder.Append(" = ");
        builder.Append(this.AllowOnDeviceReset.ToString());

        // True tells ToString that members were written, so it pads the closing brace with a
        // space.
        return true;
    }
}
