/*
 * Contract for building a SerialPortDeviceConnection from a discovered SerialDevice.
 */
namespace Melnolin.DoseVision2.Devices.Connectivity.Serial;

public interface ISerialPortDeviceConnectionFactory
{
    SerialPortDeviceConnection Create(SerialDevice serialDevice);
}
