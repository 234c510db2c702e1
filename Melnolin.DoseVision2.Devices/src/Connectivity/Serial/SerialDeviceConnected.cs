/*
 * Handler signature for a serial device appearing, carrying the device itself.
 */
namespace Melnolin.DoseVision2.Devices.Connectivity.Serial;

public delegate void SerialDeviceConnected(object sender, SerialDevice serialDevice);
