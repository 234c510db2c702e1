/*
 * Builds PedDevice instances from a variant, serial number and firmware version, logging each
 * request at trace level and giving each device its own logger from the shared factory.
 */
using System;
using Microsoft.Extensions.Logging;
using Melnolin.DoseVision2.Devices.Enums;
using Melnolin.DoseVision2.Devices.Protocol.Types;

namespace Melnolin.DoseVision2.Devices
{
    public sealed class DeviceFactory : IDeviceFactory
    {
        private readonly ILogger<DeviceFactory> _logger;
        private readonly ILoggerFactory _loggerFactory;

        public DeviceFactory(ILoggerFactory loggerFactory, ILogger<DeviceFactory> logger)
        {
            _logger = logger;
            _loggerFactory = loggerFactory;
        }
        
        public PedDevice Create(PedDeviceVariant variant, uint serialNumber, FirmwareVersion firmwareVersion)
        {
            _logger.LogTrace("Creating device variant {variant} serial number={serialNumber}", variant, serialNumber);
            // The protocol firmware type is converted with an explicit cast to System.Version, the
            // type the device exposes.
            return new PedDevice(_loggerFactory.CreateLogger<PedDevice>())
            {
                SerialNumber = serialNumber,
                Variant = variant,
                FirmwareVersion = (Version)firmwareVersion
            };
        }
    }
}
