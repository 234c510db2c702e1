using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadAccumulateDose;

/// <summary>
/// This command is used to retrieve the accumulated dose from the device
/// </summary>
public sealed record ReadAccumulateDoseResponse : Message
{
    #region Properties

    /// <summary>
    /// Gets or sets the Accumulated Dose value in μSv/h
    /// </summary>
    public int AccumulatedDose { get; set; }

    #endregion

    #region Methods

    /// <inheritdoc />
    public override void Read(Stream stream)
    {
        // The whole payload is one signed 32-bit integer. Write uses the same width, so a round
        // trip keeps the value.
        AccumulatedDose = stream.ReadInt32();
    }

    /// <inheritdoc />
    public override void Write(Stream stream)
    {
        stream.WriteInt32(AccumulatedDose);
    }

    #endregion
}
