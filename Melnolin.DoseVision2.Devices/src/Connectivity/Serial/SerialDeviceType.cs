namespace Melnolin.DoseVision2.Devices.Connectivity.Serial;

/// <summary>
/// The kind of a serial device. The firmware updater names the same three kinds Usb, VtUsb and NfcDock.
/// </summary>
public enum SerialDeviceType
{
    Generic = 0,
    /// <summary>
    /// A PED 2 on USB (FTDI serial number "T422…").
    /// </summary>
    PED2USB = 1,
    /// <summary>
    /// A PED 2 dock (FTDI serial number "T4XX…").
    /// </summary>
    PED2Dock = 2,

    Usb = Generic,
    VtUsb = PED2USB,
    NfcDock = PED2Dock
}
