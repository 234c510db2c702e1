/*
 * Declares the unlock command as a command message that pairs UnlockDeviceRequest with
 * UnlockDeviceResponse and passes a fixed command byte to its base.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.Obsolete.DeviceCommands.UnlockDevice
{
    [Obsolete]
    public sealed record UnlockDeviceCommand
       : CommandMessage<UnlockDeviceRequest, UnlockDeviceResponse>
    {
        public UnlockDeviceCommand()
            : base(0x22)// 0d34
        {

        }
    }
}
