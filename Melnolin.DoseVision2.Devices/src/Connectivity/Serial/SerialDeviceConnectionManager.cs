/*
 * Turns serial device arrivals and removals reported by an ISerialDeviceProvider into managed
 * device connections. The constructor subscribes to the provider's Connected and Disconnected
 * events. An arrival creates, connects, registers and processes a connection, and a removal
 * disconnects and reprocesses the matching one. Polling only asks the provider to rescan, and the
 * provider's events do the rest.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;

namespace Melnolin.DoseVision2.Devices.Connectivity.Serial;

public class SerialDeviceConnectionManager : DeviceConnectionManager
{
    private readonly ISerialDeviceProvider                       _serialDeviceProvider;
    private readonly ISerialPortDeviceConnectionFactory          _serialPortDeviceConnectionFactory;

    public SerialDeviceConnectionManager(ISerialDeviceProvider serialDeviceProvider,
                                         ILogger<SerialDeviceConnectionManager> logger,
                                         ISerialPortDeviceConnectionFactory serialPortDeviceConnectionFactory,
                                         IAsynchronousEventManager asynchronousEventManager)
        : base(logger, asynchronousEventManager)
    {
        _serialDeviceProvider              = serialDeviceProvider;
        _serialPortDeviceConnectionFactory = serialPortDeviceConnectionFactory;
        _serialDeviceProvider.Connected    += OnSerialDeviceConnected;
        _serialDeviceProvider.Disconnected += OnSerialDeviceDisconnected;
    }

    /// <summary>
    /// Because this handler is async void, the provider cannot await it, so this catch is where
    /// every failure ends up, and failures are logged at trace level only.
    /// </summary>
    private async void OnSerialDeviceConnected(object sender, SerialDevice serialDevice)
    {
        try
        {
            SerialPortDeviceConnection connection =
                _serialPortDeviceConnectionFactory.Create(serialDevice);
            if (HasConnection(connection))
            {
                return;
            }

            // Connecting before AddConnection means a port that fails to open throws here and is
            // never registered.
            await connection.ConnectAsync();
            AddConnection(connection);

            await ProcessConnectionAsync(connection);
        }
        catch (Exception exception)
        {
            // Ignore exceptions when trying to actually connect
            // Also ignore warnings for the same reason
            Logger.LogTrace(exception, "Exception raised in {Method} but is ignored", nameof(OnSerialDeviceConnected));
        }
    }

    private async void OnSerialDeviceDisconnected(object sender, SerialDevice serialDevice)
    {
        string serialPortName =serialDevice.PortName;
        try
        {
            // Finds the connection by exact, case-sensitive port name, and connections without a
            // SerialPort never match. A removal for a port with no registered connection is
            // ignored.
            IDeviceConnection? connection =
                GetConnections()
                    .OfType<SerialPortDeviceConnection>()
                    .FirstOrDefault(x => x.SerialPort?.PortName == serialPortName);
            if (connection is null)
            {
                return;
            }

            // We still need to inform downstreams, even if we're already disconnected
            await connection.DisconnectAsync();
            await ProcessConnectionAsync(connection);
        }
        catch (Exception)
        {
            // Do nothing
        }
    }

    [SuppressMessage("Sonar Code Smell", "S1172", Justification = "Base class expects method to match")]
    protected override Task PollForNewConnections()
    {
        // The returned list is discarded because USBSerialDeviceProvider's rescan itself raises
        // Connected and Disconnected for any change, which reach the handlers above.
        _serialDeviceProvider.GetSerialDevices();
        return Task.CompletedTask;
    }
}
