// Stand-in for the PED dosimeter (see PedSimulator.cs): starts it on a pty pair and keeps it answering until Ctrl+C.
// Usage: dotnet run --project stubs/DeviceSimulator -- [port link, default /tmp/ped-simulator]
using Melnolin.Stubs.DeviceSimulator;

var hostPort = args.FirstOrDefault() ?? "/tmp/ped-simulator";
using var pty = new PtyPair(hostPort);
using var simulator = PedSimulator.Start(pty.DevicePort);
Console.WriteLine($"Simulated PED {simulator.Variant} serial {simulator.SerialNumber} on {pty.HostPort} (Ctrl+C or SIGTERM stops)");

var stop = new TaskCompletionSource();
Console.CancelKeyPress += (_, e) => { e.Cancel = true; stop.TrySetResult(); };
using var terminate = System.Runtime.InteropServices.PosixSignalRegistration.Create(
    System.Runtime.InteropServices.PosixSignal.SIGTERM, context => { context.Cancel = true; stop.TrySetResult(); });
await stop.Task;
