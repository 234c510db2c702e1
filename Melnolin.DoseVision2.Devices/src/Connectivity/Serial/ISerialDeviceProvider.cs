namespace Melnolin.DoseVision2.Devices.Connectivity.Serial;

/// <summary>
/// Lists the serial devices present and raises Connected / Disconnected for the changes since the last list.
/// </summary>
public interface ISerialDeviceProvider
{
    event SerialDeviceConnected? Connected;
    event SerialDeviceDisconnected? Disconnected;

    IEnumerable<SerialDevice> GetSerialDevices();
}
