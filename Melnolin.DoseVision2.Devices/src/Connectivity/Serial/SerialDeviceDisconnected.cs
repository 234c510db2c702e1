/*
 * Handler signature for a serial device going away, carrying the device itself.
 */
namespace Melnolin.DoseVision2.Devices.Connectivity.Serial;

public delegate void SerialDeviceDisconnected(object sender, SerialDevice serialDevice);
