/*
 * A fresh pseudo-terminal pair in the temp directory, with the simulated PED on the device end and
 * the library's serial connection on the host end. xUnit calls InitializeAsync to open the
 * connection before the class's first test and DisposeAsync after its last one. A SendAttempt hook
 * queues a (transaction, attempt) pair for each try, which lets tests count the retries.
 */
using System.Collections.Concurrent;
using Melnolin.DoseVision2.Devices.Connectivity.Serial;
using Melnolin.Stubs.DeviceSimulator;
using Microsoft.Extensions.Logging.Abstractions;

namespace Melnolin.Tests.Devices;

/// <summary>A simulated PED on its own pty pair, and the library's serial connection to it.</summary>
public sealed class PedFixture : IAsyncLifetime, IAsyncDisposable
{
    public PedFixture()
    {
        Pty = new PtyPair(Path.Combine(Path.GetTempPath(), "ped-" + Guid.NewGuid().ToString("N")));
        Simulator = PedSimulator.Start(Pty.DevicePort);
        Connection = new SerialPortDeviceConnection(Pty.HostPort, NullLogger<SerialPortDeviceConnection>.Instance)
        {
            SendAttempt = (transaction, attempt) => Attempts.Enqueue((transaction, attempt))
        };
    }

    public PtyPair Pty { get; }
    public PedSimulator Simulator { get; }
    public SerialPortDeviceConnection Connection { get; }
    public ConcurrentQueue<(int Transaction, int Attempt)> Attempts { get; } = new();

    public Task InitializeAsync() => Connection.ConnectAsync();

    ValueTask IAsyncDisposable.DisposeAsync() => new(DisposeAsync());

    public async Task DisposeAsync()
    {
        // The connection is closed first, while the simulator and the pty are still up, and the
        // pty goes last.
        await Connection.DisposeAsync();
        Simulator.Dispose();
        Pty.Dispose();
    }
}
