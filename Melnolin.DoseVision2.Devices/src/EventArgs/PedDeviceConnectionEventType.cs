/*
 * Kinds of connection change: Connected is 0, Disconnected is 1.
 */
namespace Melnolin.DoseVision2.Devices.EventArgs;

public enum PedDeviceConnectionEventType
{
    Connected,
    Disconnected
}
