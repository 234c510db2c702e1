namespace Melnolin.DoseVision2.Devices.Protocol.Types;

/// <summary>
/// A pixel colour, sent as three bytes R, G, B.
/// </summary>
public readonly record struct RGBColour(byte R, byte G, byte B);
