using Melnolin.DoseVision2.Devices;
using Melnolin.DoseVision2.Devices.Models;

namespace Melnolin.DoseVision2.Application.Settings;

/// <summary>
/// Reads and writes the settings of a connected device.
/// </summary>
public interface IDeviceSettingsService
{
    event EventHandler<PedDeviceEventArgs>? SettingsChanged;

    Task<DeviceOperationResult> WriteSettings(PedDevice device, DeviceSettings settings, CancellationToken cancellationToken = default);

    Task<DeviceSettings> ReadSettings(PedDevice device, CancellationToken cancellationToken = default);
}
