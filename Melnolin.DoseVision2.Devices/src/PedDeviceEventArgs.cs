/*
 * Event arguments carrying the PedDevice an event is about.
 */
namespace Melnolin.DoseVision2.Devices;

public class PedDeviceEventArgs : System.EventArgs
{
    public PedDeviceEventArgs(PedDevice device)
    {
        Device = device;
    }

    public PedDevice Device { get; }
}
