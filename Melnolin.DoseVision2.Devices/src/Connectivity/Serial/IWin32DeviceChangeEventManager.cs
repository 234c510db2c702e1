namespace Melnolin.DoseVision2.Devices.Connectivity.Serial;

/// <summary>
/// Raises DeviceChangeEvent when a device arrives or is removed, once started.
/// </summary>
public interface IWin32DeviceChangeEventManager
{
    event EventHandler? DeviceChangeEvent;

    void Start();
    void Stop();
}
