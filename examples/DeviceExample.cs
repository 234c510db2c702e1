/*
 * Connects to a PED on the serial port named in args[0], prints its identity from a ping, one dose
 * measurement and some settings, then prints its event log group by group. The log is read over
 * the same open connection: a data source wraps the connection, an entry reader reads from that,
 * and a group reader gathers the entries into groups.
 */
using Melnolin.DoseVision2.Devices.Connectivity.Serial;
using Melnolin.DoseVision2.Devices.EventLogs;
using Melnolin.DoseVision2.Devices.Models;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Ping;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadDeviceSettings;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadMeasurement;
using Microsoft.Extensions.Logging.Abstractions;

namespace Melnolin.Examples;

/// <summary>Connects to a PED on a serial port, reads it and downloads its event log.</summary>
public static class DeviceExample
{
    public static async Task<int> Run(string[] args)
    {
        // await using disposes the connection when Run exits, even when an exception skips
        // DisconnectAsync below; NullLogger discards all log output.
        await using var connection = new SerialPortDeviceConnection(args[0], NullLogger<SerialPortDeviceConnection>.Instance);
        await connection.ConnectAsync();

        var ping = await connection.Ping();
        Console.WriteLine($"Device {ping.Variant} rev {ping.HardwareRevision} year {ping.YearOfManufacture} serial {ping.SerialNumber} firmware {ping.FirmwareVersion}");
        Console.WriteLine($"Measurement: {await connection.ReadDoseMeasurement()}");
        // The awaits run left to right, one request at a time, so the device is asked in the order
        // the values are printed.
        Console.WriteLine($"Dose unit base: {await connection.ReadDoseUnitBase()}, operating mode: {await connection.ReadOperatingMode()}, " +
                          $"dose alarm levels: {await connection.ReadDoseAlarmLevel1()}, {await connection.ReadDoseAlarmLevel2()}, " +
                          $"{await connection.ReadDoseAlarmLevel3()}, {await connection.ReadDoseAlarmLevel4()}");

        var source = new DeviceConnectionEventLogDataSource(connection);
        var number = 0;
        await foreach (var group in new EventLogEntryGroupReader(new EventLogEntryReader(source)).ReadEventLogEntryGroup())
        {
            // The pre-increment numbers groups from 1: the first group prints as "Group 1".
            Console.WriteLine($"Group {++number} ({group.Entries.Length} entries, complete: {group.IsCompleteGroup})");
            foreach (var entry in group.Entries)
                Console.WriteLine($"  {entry.Pointer} {entry}");
        }

        await connection.DisconnectAsync();
        return 0;
    }
}
