/*
 * Carries the result of one ping of a device connection; a null PingResponse means no reply or a
 * disabled device.
 */
using System;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Ping;

namespace Melnolin.DoseVision2.Devices
{
    public sealed class DeviceConnectionPingEventArgs : System.EventArgs
    {
        public DeviceConnectionPingEventArgs(PingResponse? pingResponse)
        {
            PingResponse = pingResponse;
        }

        public PingResponse? PingResponse { get; }
    }
}
