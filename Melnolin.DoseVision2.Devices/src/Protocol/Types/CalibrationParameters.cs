namespace Melnolin.DoseVision2.Devices.Protocol.Types;

/// <summary>
/// The calibration constants of a device, with the rated range in Sv/h.
/// </summary>
public sealed record CalibrationParameters(float A_uSv_h, float B_uSv_h_cps, float U_s, float RatedRange_Sv_h);
