/*
 * Pairs a serial port name with a device type.
 */
namespace Melnolin.DoseVision2.Devices.Connectivity.Serial;

public sealed record SerialDevice(string PortName, SerialDeviceType Type);
