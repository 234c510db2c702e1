namespace Melnolin.DoseVision2.Devices.Connectivity.Serial;

/// <summary>
/// The kinds of serial device PortFinder looks for.
/// </summary>
public enum DeviceType
{
    Arduino,
    BarcodeReader,
    Ftdi232rUsbUrt,
    Ped,
    Dock
}

/// <summary>
/// Substrings that must all appear in a PnP entity's path, and the pattern whose first group is the port name.
/// </summary>
public sealed record DeviceDescriptionsAndPortNamePattern(string[] Descriptions, string PortNamePattern);
