using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.TypeSerializers;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadCalibrationData;

/// <summary>
/// This command is used to retrieve the calibration parameters from the device
/// </summary>
public sealed record ReadCalibrationDataResponse : Message
{
    #region Properties

    /// <summary>
    /// Gets or sets the A parameter, in μSv/h
    /// </summary>
    public float A_uSv_h { get; set; }

    /// <summary>
    /// Gets or sets the B parameter, in μSv/h/cps
    /// </summary>
    public float B_uSv_h_cps { get; set; }

    /// <summary>
    /// Gets or sets the U parameter, in seconds
    /// </summary>
    public float U_s { get; set; }

    /// <summary>
    /// Gets or sets the rated range, in 10 nSv/h
    /// </summary>
    public uint RatedRange_10nSv_h { get; set; }

    #endregion

    #region Methods

    /// <inheritdoc />
    public override void Read(Stream stream) 
    {
        // Fields are read in a fixed order: A, B and U as floats, then the rated range. Write
        // emits them in the same order, so a written response reads back unchanged.
        A_uSv_h = ProtocolTypeSerialization.Deserialize<float>(stream);
        B_uSv_h_cps = ProtocolTypeSerialization.Deserialize<float>(stream);
        U_s = ProtocolTypeSerialization.Deserialize<float>(stream);
        // The rated range counts in 10 nSv/h steps, so a raw 150 means 1500 nSv/h, which is 1.5
        // μSv/h.
        RatedRange_10nSv_h = stream.ReadUint();
    }

    /// <inheritdoc />
    public override void Write(Stream stream)
    {
        // Keep this order matching Read.
        ProtocolTypeSerialization.Serialize(A_uSv_h, stream);
        ProtocolTypeSerialization.Serialize(B_uSv_h_cps, stream);
        ProtocolTypeSerialization.Serialize(U_s, stream);
        ProtocolTypeSerialization.Serialize(RatedRange_10nSv_h, stream);
    }

    #endregion
}
