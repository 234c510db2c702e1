// Stand-in plumbing for the USB serial cable: a pseudo-terminal pair made by socat, one end for the
// library's SerialPortDeviceConnection (HostPort), the other for the simulated device (DevicePort).
using System.Diagnostics;

namespace Melnolin.Stubs.DeviceSimulator;

public sealed class PtyPair : IDisposable
{
    private readonly Process _socat;

    public PtyPair(string hostPort)
    {
        HostPort = hostPort;
        DevicePort = hostPort + ".device";
        _socat = Process.Start(new ProcessStartInfo("socat",
            $"pty,raw,echo=0,link={HostPort} pty,raw,echo=0,link={DevicePort}") { RedirectStandardError = true })
            ?? throw new InvalidOperationException("socat did not start");

        var waited = Stopwatch.StartNew();
        while (!(File.Exists(HostPort) && File.Exists(DevicePort)))
        {
            if (_socat.HasExited || waited.Elapsed > TimeSpan.FromSeconds(10))
            {
                if (!_socat.HasExited)
                    _socat.Kill();
                throw new InvalidOperationException("socat made no pty pair: " + _socat.StandardError.ReadToEnd());
            }
            Thread.Sleep(20);
        }
    }

    public string HostPort { get; }
    public string DevicePort { get; }

    public void Dispose()
    {
        if (!_socat.HasExited)
            _socat.Kill();
        _socat.WaitForExit();
        _socat.Dispose();
        // Killed, socat leaves its links behind.
        File.Delete(HostPort);
        File.Delete(DevicePort);
    }
}
