using Melnolin.DoseVision2.Devices;

namespace Melnolin.DoseVision2.Application.DeviceManagement;

/// <summary>
/// Keeps the connected PED devices by serial number and reports them coming and going.
/// </summary>
public interface IDeviceManager
{
    IReadOnlyDictionary<uint, PedDevice> Devices { get; }

    Task Start();

    event EventHandler<PedDeviceEventArgs>? DeviceConnected;

    event EventHandler<PedDeviceEventArgs>? DeviceDisconnected;
}
