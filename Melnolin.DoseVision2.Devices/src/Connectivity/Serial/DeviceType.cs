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
