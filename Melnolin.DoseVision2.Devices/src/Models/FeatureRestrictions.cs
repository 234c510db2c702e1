namespace Melnolin.DoseVision2.Devices.Models;

/// <summary>
/// The features restricted on a device; compared by value as part of <see cref="DeviceSettings"/>.
/// </summary>
public sealed record FeatureRestrictions;
