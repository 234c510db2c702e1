namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.WritePeakDoseRateResetBehavior;

using System.IO;
using System.Text;
using Common;
using Enums;
using TypeSerializers;

/// <summary>
/// Represents the response for the <see cref="WritePeakDoseRateResetBehaviorRequest" />
/// </summary>
/// <remarks>
/// Protocol Document Version: 1.32.0
/// Section: 5.24
/// </remarks>
public sealed record WritePeakDoseRateResetBehaviorResponse : Message
{
    /// <summary>
    /// The behavior mode that was written to the device.
    /// </summary>
    public DevicePeakDoseRateResetBehavior Behavior { get; set; }

    /// <summary>
    /// A Boolean value defining if the device can be reset directly on the device that was written to the device.
    /// </summary>
    public bool AllowOnDeviceReset { get; set; }

    /// <inheritdoc />
    public override void Read(Stream stream)
    {
        // The layout matches the request: the behaviour first, then the on-device reset flag. Keep
        // Read and Write in step.
        this.Behavior = stream.ReadEnum<DevicePeakDoseRateResetBehavior>();
        this.AllowOnDeviceReset = stream.ReadBool();
    }

    /// <inheritdoc />
    public override void Write(Stream stream)
    {
        // The response is serialised exactly like the request, so a change to one layout should be
        // made in both.
        stream.WriteEnum(this.Behavior);
        stream.WriteBool(this.AllowOnDeviceReset);
    }

    /// <inheritdoc />
    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append(nameof(WritePeakDoseRateResetBehaviorResponse));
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
        // The comma is added only when base members were printed before these.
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

        // Always true, because this type always prints two members. ToString relies on that for
        // its trailing space.
        return true;
    }
}
