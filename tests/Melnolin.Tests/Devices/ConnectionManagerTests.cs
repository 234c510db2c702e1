using System.Collections.Concurrent;
using Melnolin.DoseVision2.Devices;
using Melnolin.DoseVision2.Devices.Connectivity;
using Melnolin.DoseVision2.Devices.Connectivity.Serial;
using Melnolin.Stubs.DeviceSimulator;
using Microsoft.Extensions.Logging.Abstractions;

namespace Melnolin.Tests.Devices;

public sealed class ConnectionManagerTests
{
    [Fact]
    public async Task ManagerFindsThePortPingsItAndDropsItWhenItGoes()
    {
        using var pty = new PtyPair(Path.Combine(Path.GetTempPath(), "ped-" + Guid.NewGuid().ToString("N")));
        using var simulator = PedSimulator.Start(pty.DevicePort);
        var events = new StrongReferenceAsynchronousEventManager();
        var pings = new ConcurrentQueue<DeviceConnectionPingEventArgs>();
        events.Subscribe<DeviceConnectionPingEventArgs>((_, ping, _) => { pings.Enqueue(ping); return Task.CompletedTask; });
        var manager = new SerialDeviceConnectionManager(new SimulatorSerialDeviceProvider(pty.HostPort), NullLogger<SerialDeviceConnectionManager>.Instance,
            new SerialPortDeviceConnectionFactory(NullLogger<SerialPortDeviceConnectionFactory>.Instance, NullLoggerFactory.Instance), events);
        var added = new TaskCompletionSource<IDeviceConnection>();
        var removed = new TaskCompletionSource<IDeviceConnection>();
        manager.ConnectionAdded += (_, connection) => added.TrySetResult(connection);
        manager.ConnectionRemoved += (_, connection) => removed.TrySetResult(connection);
        try
        {
            await manager.Start();
            var connection = await added.Task.WaitAsync(TimeSpan.FromSeconds(10));
            Assert.Equal(pty.HostPort, connection.ToString());

            // Pinged about once a second: two answered pings within a few seconds.
            var watch = System.Diagnostics.Stopwatch.StartNew();
            while (pings.Count(ping => ping.PingResponse?.SerialNumber == simulator.SerialNumber) < 2 && watch.Elapsed < TimeSpan.FromSeconds(10))
                await Task.Delay(50);
            Assert.True(pings.Count(ping => ping.PingResponse?.SerialNumber == simulator.SerialNumber) >= 2);

            File.Delete(pty.HostPort); // the provider no longer lists the port, as when the cable is pulled
            Assert.Same(connection, await removed.Task.WaitAsync(TimeSpan.FromSeconds(10)));
            Assert.False(connection.IsConnected);
        }
        finally
        {
            File.Delete(pty.HostPort);
            File.Delete(pty.DevicePort);
        }
    }
}
