/*
 * Tracks which FTDI-based serial devices are present and reports changes through Connected and
 * Disconnected events. Win32 device change notifications, debounced to one accepted per 100 ms
 * window, trigger a rescan on a thread pool thread, and callers can also rescan directly. A scan
 * combines FTDI virtual COM port registry entries with PortName values found under the Windows
 * device enumeration registry keys. It then classifies each port as PED2USB, PED2Dock or Generic,
 * keeps only ports the system currently lists, and compares the result with the previous scan.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace Melnolin.DoseVision2.Devices.Connectivity.Serial;

public class USBSerialDeviceProvider : ISerialDeviceProvider
{
    private const          int                              EVENT_DEBOUNCE_INTERVAL = 100;
    private readonly       IWin32DeviceChangeEventManager _win32DeviceChangeEventManager;
    /// <summary>
    /// Holds the result of the last scan and starts empty, so the first scan reports every present
    /// device as connected.
    /// </summary>
    private                IReadOnlyCollection<SerialDevice> _knownDevices          = Array.Empty<SerialDevice>();
    private                int                              _lastEventTickCount     = 0;
    public                 event SerialDeviceConnected?     Connected;
    public                 event SerialDeviceDisconnected?  Disconnected;

    public USBSerialDeviceProvider(IWin32DeviceChangeEventManager win32DeviceChangeEventManager)
    {
        _win32DeviceChangeEventManager = win32DeviceChangeEventManager;
        _win32DeviceChangeEventManager.DeviceChangeEvent += HandleEvent;
        _win32DeviceChangeEventManager.Start();

        // Backdates the last accepted tick by 101 so the first event passes the 100 check; for
        // example, TickCount 5000 stores 4899, and 5000 - 4899 = 101.
        _lastEventTickCount = Environment.TickCount - EVENT_DEBOUNCE_INTERVAL - 1;
    }

    private void HandleEvent(object? sender, System.EventArgs e)
    {
        int tickCount = Environment.TickCount;

        // Events within 100 ms of the last accepted one are dropped and no rescan is scheduled for
        // them; after an accepted event at 5000, an event at 5050 is ignored and one at 5100
        // triggers a scan.
        if ((tickCount - _lastEventTickCount) >= EVENT_DEBOUNCE_INTERVAL)
        {
            // The scan runs off the WMI watcher's thread, so Connected and Disconnected handlers
            // run on a thread pool thread.
            Task.Run(GetSerialDevices);
            _lastEventTickCount = tickCount;
        }
    }

    /// <summary>
    /// Note the argument order: productId comes first, then vendorId. Both are formatted as four
    /// uppercase hex digits, so 1027 and 24577 give the pattern VID_0403\+PID_6001, where the plus
    /// is literal and matching ignores case. Device keys are searched two levels below
    /// HKLM\SYSTEM\CurrentControlSet\Enum, and each matching instance's Device Parameters PortName
    /// is collected.
    /// </summary>
    private List<string> ComPortNames(ushort productId, ushort vendorId)
    {
        Regex vidPidPattern = new($@"VID_{vendorId:X4}\+PID_{productId:X4}", RegexOptions.IgnoreCase);

        List<string> comPortNames = new();
        RegistryKey? enumKey      = Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\Enum");

        foreach (string enumeratorName in enumKey.GetSubKeyNames())
        {
            RegistryKey enumeratorKey = enumKey.OpenSubKey(enumeratorName);

            foreach (string deviceKeyName in enumeratorKey.GetSubKeyNames())
            {
                if (vidPidPattern.Match(deviceKeyName).Success)
                {
                    RegistryKey deviceKey = enumeratorKey.OpenSubKey(deviceKeyName);
                    foreach (string instanceKeyName in deviceKey.GetSubKeyNames())
                    {
                        // Instances without a Device Parameters subkey or without a PortName value
                        // are skipped.
                        RegistryKey? deviceParameters = deviceKey.OpenSubKey(instanceKeyName)
                                             .OpenSubKey(@"Device Parameters");
                        if (deviceParameters != null)
                        {
                            object? portName = deviceParameters.GetValue("PortName");
                            if (portName != null)
                            {
                                comPortNames.Add((string)portName);
                            }
                        }
                    }
                }
            }
        }

        return comPortNames;
    }

    private bool VirtualComPortPortIsConnected(FTDIVirtualComPort virtualComPort)
    {
        return SerialPort.GetPortNames().Contains(virtualComPort.PortName, StringComparer.OrdinalIgnoreCase);
    }

    private bool VirtualComPortPortNameIsSet(FTDIVirtualComPort virtualComPort)
    {
        return !string.IsNullOrWhiteSpace(virtualComPort.PortName);
    }

    public IEnumerable<SerialDevice> GetSerialDevices()
    {
        List<SerialDevice> serialDevices = new();

        FTDIVirtualComPort[] virtualPorts = FTDIVirtualComPortRegistry.EnumerateVirtualComPorts()
                                                                      .Where(VirtualComPortPortNameIsSet)
                                                                      .Where(VirtualComPortPortIsConnected)
                                                                      .ToArray();
        foreach (var virtualPort in virtualPorts)
        {
            // These serial number tests are case-sensitive substring checks. "T422" is tested
            // before "T4XX", and any other serial number yields Generic.
            if (virtualPort.SerialNumber.Contains("T422"))
            {
                AddSerialDevice(serialDevices, new SerialDevice(virtualPort.PortName, SerialDeviceType.PED2USB));
            }
            else if (virtualPort.SerialNumber.Contains("T4XX"))
            {
                AddSerialDevice(serialDevices, new SerialDevice(virtualPort.PortName, SerialDeviceType.PED2Dock));
            }
            else
            {
                AddSerialDevice(serialDevices, new SerialDevice(virtualPort.PortName, SerialDeviceType.Generic));
            }
        }

        const int VID_403  = 1027;
        const int PID_6001 = 24577;
        const int PID_6B98 = 27544;
        const int PID_6B99 = 27545;

        // Registry results are added after the virtual port entries. AddSerialDevice keeps the
        // first entry per port name unless that entry is Generic and the new one is not, so a port
        // first seen as Generic is upgraded here to PED2USB or PED2Dock.
        AddSerialDevices(serialDevices, ComPortNames(PID_6001, VID_403).Select(x => new SerialDevice(x, SerialDeviceType.Generic)));
        AddSerialDevices(serialDevices, ComPortNames(PID_6B98, VID_403).Select(x => new SerialDevice(x, SerialDeviceType.PED2USB)));
        AddSerialDevices(serialDevices, ComPortNames(PID_6B99, VID_403).Select(x => new SerialDevice(x, SerialDeviceType.PED2Dock)));

        // Drops any port that SerialPort.GetPortNames does not currently list, comparing ignoring
        // case, so registry entries for absent ports are not reported.
        serialDevices.RemoveAll(serialDevice => !SerialPort.GetPortNames().Contains(serialDevice.PortName, StringComparer.OrdinalIgnoreCase));

        // Changes are computed with SerialDevice's own equality. _knownDevices is replaced before
        // any event fires, so a handler that rescans sees this result as its baseline.
        var disconnectedDevices = _knownDevices.Except(serialDevices).ToArray();
        var connectedDevices    = serialDevices.Except(_knownDevices).ToArray();

        _knownDevices = serialDevices;

        // All Connected events fire before any Disconnected event, synchronously on the scanning
        // thread.
        foreach (var connectedDevice in connectedDevices)
        {
            Connected?.Invoke(this, connectedDevice);
        }

        foreach (var disconnectedDevice in disconnectedDevices)
        {
            Disconnected?.Invoke(this, disconnectedDevice);
        }

        return _knownDevices;
    }

    private void AddSerialDevice(List<SerialDevice> serialDevices, SerialDevice device)
    {
        // Port names are compared with ==, which is case-sensitive.
        SerialDevice? existingDevice = serialDevices.FirstOrDefault(x => x.PortName == device.PortName);
        if (existingDevice == null)
        {
            serialDevices.Add(device);
            return;
        }

        // This is to cover this rare but possible case
        // when one COM port was already added as a Generic port
        // and is now retrieved as PED
        // In this case the PED object needs to replace Generic object
        if ((existingDevice.Type == SerialDeviceType.Generic) &&
            (device.Type != SerialDeviceType.Generic))
        {
            serialDevices.Remove(existingDevice);
            serialDevices.Add(device);
        }
    }

    private void AddSerialDevices(List<SerialDevice> serialDevices, IEnumerable<SerialDevice> devices)
    {
        foreach (var device in devices)
        {
            AddSerialDevice(serialDevices, device);
        }
    }
}
