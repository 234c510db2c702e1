namespace Melnolin.DoseVision2.Devices.Connectivity.Serial;

/// <summary>
/// A virtual COM port of an FTDI USB serial converter, with the converter's serial number.
/// </summary>
public sealed record FTDIVirtualComPort(string PortName, string SerialNumber);
