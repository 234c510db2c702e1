namespace Melnolin.DoseVision2.Devices.Connectivity.Serial;

/// <summary>
/// Substrings that must all appear in a PnP entity's path, and the pattern whose first group is the port name.
/// </summary>
public sealed record DeviceDescriptionsAndPortNamePattern(string[] Descriptions, string PortNamePattern);
