using Melnolin.DoseVision2.Application.Services.Common;
using Melnolin.DoseVision2.Devices;

namespace Melnolin.DoseVision2.Application.Devices.Services;

/// <summary>
/// The list of known devices and the selected one.
/// </summary>
public interface IDeviceService : IMasterDetail<PedDevice>, IAsyncInitialisable
{
    event EventHandler<PedDeviceEventArgs>? DeviceAdded;

    event EventHandler<PedDeviceEventArgs>? DeviceRemoved;

    void SelectDevice(int? serialNumber);
}
