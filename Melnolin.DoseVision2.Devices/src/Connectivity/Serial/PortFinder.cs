/*
 * Finds the COM port names of attached serial devices by type, using two sources: a WMI scan of
 * Win32_PnPEntity and the FTDI virtual COM port registry. In the WMI scan, an entity is kept for a
 * type when its relative path contains all of that type's description strings, and the port name
 * is then taken from its Name property using that type's pattern. The PED and dock methods merge
 * both sources and drop repeated names, while the barcode reader and Arduino methods use WMI only.
 * Nothing is cached, so every call rescans.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.Text.RegularExpressions;

namespace Melnolin.DoseVision2.Devices.Connectivity.Serial;

[ExcludeFromCodeCoverage]
public class PortFinder
{
    private const string NAME_PROPERTY_NAME = "Name";
    /// <summary>
    /// For each type, this holds the strings that must all appear in a PnP entity's WMI path, plus
    /// a Name pattern whose first group captures the port inside the parentheses, so "Arduino Uno
    /// (COM3)" yields "COM3". A DeviceType with no entry here makes the indexer throw
    /// KeyNotFoundException during a scan.
    /// </summary>
    private readonly Dictionary<DeviceType, DeviceDescriptionsAndPortNamePattern> _deviceDescriptionsAndPortNamePatterns = new()
                                                                                  {
                                                                                      { DeviceType.Arduino, new DeviceDescriptionsAndPortNamePattern(new[] { "USB", "VID_2341", "PID_0043" }, @"Arduino Uno \((.*)\)") },
                                                                                      { DeviceType.BarcodeReader, new DeviceDescriptionsAndPortNamePattern(new[] { "USB", "VID_6666", "PID_7777" }, @"USB Serial Device \((.*)\)") },
                                                                                      { DeviceType.Ftdi232rUsbUrt, new DeviceDescriptionsAndPortNamePattern(new[] { "FTDIBUS", "VID_0403", "PID_6001" }, @"USB Serial Port \((.*)\)") },
                                                                                      { DeviceType.Ped, new DeviceDescriptionsAndPortNamePattern(new[] { "FTDIBUS", "403", "6B98" }, @"Melnolin PED 2 \((.*)\)") },
                                                                                      { DeviceType.Dock, new DeviceDescriptionsAndPortNamePattern(new[] { "FTDIBUS", "403", "6B99" }, @"Melnolin PED 2 Dock \((.*)\)") }
                                                                                  };

    public string[] EnumeratePEDSerialPorts()
    {
        List<string> deviceComPorts = new List<string>(EnumerateSerialPortsOfType(DeviceType.Ped));
        // An FTDI registry entry counts as a PED port only if its port name is not blank,
        // SerialPort.GetPortNames currently lists that name ignoring case, and its serial number
        // contains "T422" ignoring case.
        FTDIVirtualComPort[] altDeviceComPorts = FTDIVirtualComPortRegistry.EnumerateVirtualComPorts()
            .Where(VirtualComPortPortNameIsSet)
            .Where(VirtualComPortPortIsConnected)
            .Where(x => VirtualComPortSerialNumberContains(x, "T422"))
            .ToArray();
        deviceComPorts.AddRange(altDeviceComPorts.Select(x => x.PortName));
        // Distinct compares case-sensitively, so a port reported by both sources collapses to one
        // entry only when both spell it the same way.
        return deviceComPorts.Distinct()
            .ToArray();
    }

    public string[] EnumerateDockSerialPorts()
    {
        List<string> deviceComPorts = new List<string>(EnumerateSerialPortsOfType(DeviceType.Dock));
        // Uses the same filters as the PED list, except that a serial number containing either
        // "T4XX" or "T424" qualifies.
        FTDIVirtualComPort[] altDeviceComPorts = FTDIVirtualComPortRegistry.EnumerateVirtualComPorts()
            .Where(VirtualComPortPortNameIsSet)
            .Where(VirtualComPortPortIsConnected)
            .Where(x => VirtualComPortSerialNumberContains(x, "T4XX") || VirtualComPortSerialNumberContains(x, "T424"))
            .ToArray();
        deviceComPorts.AddRange(altDeviceComPorts.Select(x => x.PortName));
        return deviceComPorts.Distinct()
            .ToArray();
    }

    private bool VirtualComPortPortIsConnected(FTDIVirtualComPort virtualComPort)
    {
        return SerialPort.GetPortNames().Contains(virtualComPort.PortName, StringComparer.OrdinalIgnoreCase);
    }

    private bool VirtualComPortSerialNumberContains(FTDIVirtualComPort virtualComPort, string text)
    {
        return virtualComPort.SerialNumber.Contains(text, StringComparison.OrdinalIgnoreCase);
    }

    private bool VirtualComPortPortNameIsSet(FTDIVirtualComPort virtualComPort)
    {
        return !string.IsNullOrWhiteSpace(virtualComPort.PortName);
    }

    public string[] EnumerateBarcodeReaderSerialPorts()
    {
        return EnumerateSerialPortsOfType(DeviceType.BarcodeReader);
    }

    public string[] EnumerateArduinoSerialPorts()
    {
        return EnumerateSerialPortsOfType(DeviceType.Arduino);
    }

    public string[] EnumerateSerialPortsOfType(DeviceType deviceType)
    {
        // An undefined enum value, such as a cast integer, returns an empty array without running
        // the WMI query.
        if (!Enum.IsDefined(typeof(DeviceType), deviceType))
        {
            return Array.Empty<string>();
        }

        var deviceComPorts = EnumerateSerialPorts(deviceType);

        // EnumerateSerialPorts seeds a list for every requested type, so the key is normally
        // present; these checks and the null fallback still guarantee a non-null result.
        if ((deviceComPorts.Count == 0) || !deviceComPorts.ContainsKey(deviceType))
        {
            return Array.Empty<string>();
        }

        return deviceComPorts[deviceType] ?? Array.Empty<string>();
    }

    /// <summary>
    /// Returns one entry per requested type, holding an empty array when nothing matched. Passing
    /// no types still runs the query but returns an empty dictionary. An entity that matches
    /// several requested types is recorded under each of them.
    /// </summary>
    public Dictionary<DeviceType, string[]> EnumerateSerialPorts(params DeviceType[] deviceTypes)
    {
        Dictionary<DeviceType, List<string>> serialPorts = new();

        foreach (var deviceType in deviceTypes)
        {
            serialPorts[deviceType] = new List<string>();
        }

        using (ManagementObjectSearcher searcher = new("SELECT * FROM Win32_PnPEntity"))
        {
            // ToList materialises the whole query result before any matching starts.
            foreach (var pnpEntity in searcher.Get().Cast<ManagementBaseObject>().ToList())
            {
                // Entities that are not ManagementObject are skipped because the path test needs
                // ManagementObject.Path.
                if (pnpEntity is not ManagementObject managementObject)
                {
                    continue;
                }

                foreach (var deviceType in deviceTypes)
                {
                    if (!EntityPathMatchesDevice(managementObject, deviceType))
                    {
                        continue;
                    }

                    AddPortAddressToDictionary(deviceType, pnpEntity, serialPorts);
                }
            }
        }

        Dictionary<DeviceType, string[]> deviceAndPortAddresses = new();

        foreach (var entry in serialPorts)
        {
            deviceAndPortAddresses[entry.Key] = entry.Value.ToArray();
        }

        return deviceAndPortAddresses;
    }

    /// <summary>
    /// Every description must be a substring of the entity's relative path, compared ignoring case
    /// in the current culture, and a single miss rejects the entity.
    /// </summary>
    private bool EntityPathMatchesDevice(ManagementObject pnpEntity, DeviceType deviceType)
    {
        foreach (string description in _deviceDescriptionsAndPortNamePatterns[deviceType].Descriptions)
        {
            if (!pnpEntity.Path.RelativePath.Contains(description, StringComparison.CurrentCultureIgnoreCase))
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// An entity that matched by path but whose Name does not fit the type's pattern contributes no
    /// port.
    /// </summary>
    private void AddPortAddressToDictionary(DeviceType deviceType, ManagementBaseObject pnpEntity, Dictionary<DeviceType, List<string>> serialPorts)
    {
        try
        {
            // Any exception here, for example a null Name reaching Regex.Match or a match
            // exceeding the one-second timeout, is swallowed and the entity adds nothing.
            string            entityName        = (string)pnpEntity.Properties[NAME_PROPERTY_NAME].Value;
            string            namePattern       = _deviceDescriptionsAndPortNamePatterns[deviceType].PortNamePattern;
            System.Text.RegularExpressions.Match nameMatch         = Regex.Match(entityName, namePattern, RegexOptions.None, RegexMatchTimeout.DefaultTimeout);

            if (nameMatch.Success)
            {
                string portAddress = nameMatch.Groups[1].Value;
                serialPorts[deviceType]
                   .Add(portAddress);
            }
        }
        catch (Exception)
        {
            // Do nothing
        }
    }
}
