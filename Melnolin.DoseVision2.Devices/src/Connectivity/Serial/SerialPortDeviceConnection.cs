/*
 * Connects to a device over a serial port and gives the base DeviceConnection the port's stream
 * for both reading and writing. ConnectAsync builds the port on first use from the stored name,
 * the configured baud rate and the base Timeout, opens it and clears both buffers. DisconnectAsync
 * and DisposeAsync close, dispose and drop the port. Connect, disconnect and IsConnected share one
 * lock, so the port reference is not swapped while another of them is checking it. The send hooks
 * clear buffered bytes around each attempt so that a stale reply is not read as the next answer.
 */
using System.IO.Ports;
using Microsoft.Extensions.Logging;

namespace Melnolin.DoseVision2.Devices.Connectivity.Serial;

public sealed class SerialPortDeviceConnection : DeviceConnection, IEquatable<SerialPortDeviceConnection>
{
    private readonly object _connectionLock = new();
    private readonly SerialPortConfiguration _configuration = SerialPortConfiguration.Default;
    private readonly string _portName;

    public SerialPortDeviceConnection(string portName, ILogger<SerialPortDeviceConnection> logger) : base(logger)
    {
        _portName = portName;
        TransmitReceiveDelay = 1;
    }

    public SerialPort? SerialPort { get; private set; }

    public override string ToString() => SerialPort?.PortName ?? "";

    public SerialPortConfiguration Configuration
    {
        get => _configuration;
        // A null value falls back to Default. The baud rate is read only when ConnectAsync first
        // creates the port, so it must be set before connecting.
        init => _configuration = value ?? SerialPortConfiguration.Default;
    }

    public override Task ConnectAsync(CancellationToken cancellationToken = default)
    {
        lock (_connectionLock)
        {
            if (IsConnected)
            {
                return Task.CompletedTask;
            }

            // A closed port left by an earlier disconnect is reused here. The baud rate and
            // timeout are applied only when the port is created.
            SerialPort ??= new SerialPort(_portName, Configuration.BaudRate) { ReadTimeout = Timeout };

            if (!SerialPort.IsOpen)
            {
                SerialPort.Open();
            }

            SerialPort.DiscardInBuffer();
            SerialPort.DiscardOutBuffer();
        }
        return Task.CompletedTask;
    }

    public override Task DisconnectAsync()
    {
        lock (_connectionLock)
        {
            // A port that exists but is already closed is kept rather than disposed, and the next
            // ConnectAsync reopens it.
            if (SerialPort is { IsOpen: true })
            {
                SerialPort.Close();
                SerialPort.Dispose();
                SerialPort = null;
            }
        }
        return Task.CompletedTask;
    }

    public override bool IsConnected
    {
        get
        {
            lock (_connectionLock)
            {
                return SerialPort?.IsOpen ?? false;
            }
        }
    }

    public SerialDeviceType SerialDeviceType { get; set; }

    public override ValueTask DisposeAsync()
    {
        // Unlike DisconnectAsync, this takes no lock and also disposes a port that is already
        // closed.
        if (SerialPort is not null)
        {
            SerialPort.Close();
            SerialPort.Dispose();
            SerialPort = null;
        }
        return ValueTask.CompletedTask;
    }

    protected override void SetTimeout(int timeout)
    {
        // If no port exists yet, nothing is set here; ConnectAsync reads Timeout when it creates
        // the port.
        if (SerialPort is { } sp && sp.ReadTimeout != timeout)
        {
            sp.ReadTimeout = timeout;
        }
    }

    protected override Stream? GetOutputStream() => SerialPort?.BaseStream;

    protected override void OnSendBegin(in int attemptNumber, in int attempts)
    {
        SerialPort?.DiscardInBuffer();
        SerialPort?.DiscardOutBuffer();
    }

    protected override void OnSendEnded(in int attemptNumber, in int attempts)
    {
        // Bytes still waiting after an exchange are dropped, but only when some remain.
        if ((SerialPort?.BytesToRead ?? 0) > 0)
        {
            SerialPort?.DiscardInBuffer();
            SerialPort?.DiscardOutBuffer();
        }
    }

    protected override Stream? GetInputStream() => SerialPort?.BaseStream;

    public bool Equals(SerialPortDeviceConnection? other)
    {
        if (other is null)
        {
            return false;
        }

        if (ReferenceEquals(this, other))
        {
            return true;
        }

        // Only the port name counts; open state and SerialDeviceType are ignored, which matches
        // GetHashCode.
        return _portName == other._portName;
    }

    public override bool Equals(object? obj)
    {
        if (obj is null)
        {
            return false;
        }

        if (ReferenceEquals(this, obj))
        {
            return true;
        }

        if (obj.GetType() != GetType())
        {
            return false;
        }

        return Equals((SerialPortDeviceConnection)obj);
    }

    public override int GetHashCode()
    {
        return _portName?.GetHashCode() ?? 0;
    }

    public static bool operator ==(SerialPortDeviceConnection? left, SerialPortDeviceConnection? right)
    {
        // This resolves to object.Equals, which handles null and identical references before
        // calling the overridden Equals.
        return Equals(left, right);
    }

    public static bool operator !=(SerialPortDeviceConnection? left, SerialPortDeviceConnection? right)
    {
        return !Equals(left, right);
    }
}
