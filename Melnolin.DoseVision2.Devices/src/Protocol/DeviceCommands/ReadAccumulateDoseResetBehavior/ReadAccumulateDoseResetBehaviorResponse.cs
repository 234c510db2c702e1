using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.Enums;
using Melnolin.DoseVision2.Devices.Protocol.TypeSerializers;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadAccumulateDoseResetBehavior;

/// <summary>
/// This command is used to retrieve the behavior on how the accumulated dose is reset
/// </summary>
public sealed record ReadAccumulateDoseResetBehaviorResponse : Message
{
    #region Properties

    /// <summary>
    /// Gets or sets the accumulated dose reset behavior
    /// </summary>
    public DeviceAccumulatedDoseResetBehavior Behavior { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether the dose can be reset on the device or not
    /// </summary>
    public bool AllowOnDeviceReset { get; set; }

    #endregion

    #region Methods

    /// <inheritdoc />
    public override void Read(Stream stream)
    {
        // The reset behavior enum comes first, then the on-device reset flag. Reading them in the
        // other order would give each field the other's byte.
        Behavior = stream.ReadEnum<DeviceAccumulatedDoseResetBehavior>();
        AllowOnDeviceReset = stream.ReadBool();
    }

    /// <inheritdoc />
    public override void Write(Stream stream)
    {
        // Written in the same order Read expects, so the layout round-trips.
        stream.WriteEnum(Behavior);
        stream.WriteBool(AllowOnDeviceReset);
    }

    #endregion
}
