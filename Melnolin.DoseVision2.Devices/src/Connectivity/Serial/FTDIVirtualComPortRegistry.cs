using Microsoft.Win32;

namespace Melnolin.DoseVision2.Devices.Connectivity.Serial;

public static class FTDIVirtualComPortRegistry
{
    /// <summary>
    /// Lists the ports the FTDI driver has recorded under HKLM\SYSTEM\CurrentControlSet\Enum\FTDIBUS,
    /// including those of unplugged devices. Nothing off Windows.
    /// </summary>
    public static IEnumerable<FTDIVirtualComPort> EnumerateVirtualComPorts()
    {
        if (!OperatingSystem.IsWindows())
        {
            yield break;
        }

        using RegistryKey? ftdiBus = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Enum\FTDIBUS");

        foreach (string deviceKeyName in ftdiBus?.GetSubKeyNames() ?? Array.Empty<string>())
        {
            // Key names look like "VID_0403+PID_6B98+T422ABCDA"; the third part is the serial number.
            string[] parts = deviceKeyName.Split('+');
            string serialNumber = parts.Length > 2 ? parts[2] : string.Empty;

            using RegistryKey? deviceKey = ftdiBus!.OpenSubKey(deviceKeyName);

            foreach (string instanceKeyName in deviceKey?.GetSubKeyNames() ?? Array.Empty<string>())
            {
                using RegistryKey? parameters = deviceKey!.OpenSubKey($@"{instanceKeyName}\Device Parameters");

                yield return new FTDIVirtualComPort(parameters?.GetValue("PortName") as string ?? string.Empty, serialNumber);
            }
        }
    }
}
