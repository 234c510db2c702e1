/*
 * Builds a SerialPortDeviceConnection for a detected serial device and gives it its own logger
 * from the logger factory, a Timeout of 1000 and the device's type. It logs each creation at trace
 * level with the DeviceConnectionCreated event id. SerialDeviceConnectionManager calls
 * ConnectAsync on the result.
 */
using System;
using Microsoft.Extensions.Logging;

namespace Melnolin.DoseVision2.Devices.Connectivity.Serial;

public sealed class SerialPortDeviceConnectionFactory : ISerialPortDeviceConnectionFactory
{
    private readonly ILogger<SerialPortDeviceConnectionFactory> _logger;
    private readonly ILoggerFactory                            _loggerFactory;

    public SerialPortDeviceConnectionFactory(ILogger<SerialPortDeviceConnectionFactory> logger, ILoggerFactory loggerFactory)
    {
        _logger        = logger;
        _loggerFactory = loggerFactory;
    }

    public SerialPortDeviceConnection Create(SerialDevice serialDevice)
    {
        string serialPortName = serialDevice.PortName;
        var    portLogger     = _loggerFactory.CreateLogger<SerialPortDeviceConnection>();
        var    connection     = new SerialPortDeviceConnection(serialPortName, portLogger)
                                {
                                    Timeout          = 1000,
                                    SerialDeviceType = serialDevice.Type
                                };
        _logger.LogTrace(LoggingEventIds.DeviceConnectionCreated, "Serial port device connection created: {SerialPortName}", serialPortName);

        return connection;
    }
}
