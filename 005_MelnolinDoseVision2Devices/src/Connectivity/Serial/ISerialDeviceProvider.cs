namespace Melnolin.DoseVision2.Devices.Connectivity.Serial;

public delegate void SerialDeviceConnected(object sender, SerialDevice serialDevice);

public delegate void SerialDeviceDisconnected(object sender, SerialDevice serialDevice);

/// <summary>
/// Lists the serial devices present and raises Connected / Disconnected for the changes since the last list.
/// </summary>
public interface ISerialDeviceProvider
{
    event SerialDeviceConnected? Connected;
    event SerialDeviceDisconnected? Disconnected;

    IEnumerable<SerialDevice> GetSerialDevices();
}

public interface ISerialPortDeviceConnectionFactory
{
    SerialPortDeviceConnection Create(SerialDevice serialDevice);
}

/// <summary>
/// Raises DeviceChangeEvent when a device arrives or is removed, once started.
/// </summary>
public interface IWin32DeviceChangeEventManager
{
    event EventHandler? DeviceChangeEvent;

    void Start();
    void Stop();
}
