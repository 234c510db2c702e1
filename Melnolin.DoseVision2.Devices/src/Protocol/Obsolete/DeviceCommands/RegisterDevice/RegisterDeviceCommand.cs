/*
 * Defines an obsolete command that pairs the device registration request with its response type
 * and identifies them by the RegisterDevice command byte.
 */
using System;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands;

namespace Melnolin.DoseVision2.Devices.Protocol.Obsolete.DeviceCommands.RegisterDevice
{
    [Obsolete]
    public sealed record RegisterDeviceCommand : CommandMessage<RegisterDeviceRequest, RegisterDeviceResponse>
    {
        /// <summary>
        /// The explicit cast is needed because C# does not implicitly convert an enum value to a
        /// byte.
        /// </summary>
        public RegisterDeviceCommand() : base((byte)DeviceCommandType.RegisterDevice)
        {
        }
    }
}
