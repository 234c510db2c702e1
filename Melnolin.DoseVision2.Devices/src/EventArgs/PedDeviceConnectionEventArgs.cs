/*
 * Event data for a device connection event, carrying the event type alongside the device passed to
 * the base class.
 */
using System;
using Melnolin.DoseVision2.Devices.EventArgs;

namespace Melnolin.DoseVision2.Devices.EventArgs
{
    public class PedDeviceConnectionEventArgs : PedDeviceEventArgs
    {
        public PedDeviceConnectionEventArgs(PedDeviceConnectionEventType eventType, PedDevice device) : base(device)
        {
            EventType = eventType;
        }

        public PedDeviceConnectionEventType EventType { get; }
    }
}
