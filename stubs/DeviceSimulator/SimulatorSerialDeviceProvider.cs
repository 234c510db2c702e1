// Stand-in for USBSerialDeviceProvider (Windows registry + WMI, which cannot run here): it lists those of the
// simulator's port links that are present, as the USB provider lists the FTDI ports that are plugged in, and
// like it raises Connected / Disconnected for the difference since the last listing.
using Melnolin.DoseVision2.Devices.Connectivity.Serial;

namespace Melnolin.Stubs.DeviceSimulator;

public sealed class SimulatorSerialDeviceProvider : ISerialDeviceProvider
{
    private readonly string[] _portNames;
    private IReadOnlyCollection<SerialDevice> _serialDevices = Array.Empty<SerialDevice>();

    public SimulatorSerialDeviceProvider(params string[] portNames) => _portNames = portNames;

    public event SerialDeviceConnected? Connected;
    public event SerialDeviceDisconnected? Disconnected;

    public IEnumerable<SerialDevice> GetSerialDevices()
    {
        // A link is present while its file exists (socat makes it; removing it unplugs the device).
        var serialDevices = _portNames.Where(File.Exists).Select(port => new SerialDevice(port, SerialDeviceType.PED2USB)).ToArray();
        var disconnected = _serialDevices.Except(serialDevices).ToArray();
        var connected = serialDevices.Except(_serialDevices).ToArray();
        _serialDevices = serialDevices;

        foreach (var device in connected)
            Connected?.Invoke(this, device);
        foreach (var device in disconnected)
            Disconnected?.Invoke(this, device);
        return serialDevices;
    }
}
