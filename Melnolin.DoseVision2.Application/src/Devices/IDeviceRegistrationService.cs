/*
 * Contract for registering a connected device with a registration key, deregistering it, and
 * storing it. Both register calls return a success flag and take a showConfirmation flag, and
 * status changes arrive through RegistrationStatusChanged.
 */
using Melnolin.DoseVision2.Application.Services.EventArgs;
using Melnolin.DoseVision2.Devices;

namespace Melnolin.DoseVision2.Application.Devices;

/// <summary>
/// Registers connected devices to the signed-in user's organisation, or clears them.
/// </summary>
public interface IDeviceRegistrationService
{
    event EventHandler<RegistrationStatusChangedEventArgs>? RegistrationStatusChanged;

    Task<bool> RegisterDeviceAsync(PedDevice device, string registrationKey, bool showConfirmation = false, CancellationToken cancellationToken = default);

    Task<bool> DeRegisterDeviceAsync(PedDevice device, bool showConfirmation = false, CancellationToken cancellationToken = default);

    Task StoreDeviceAsync(PedDevice device, CancellationToken cancellationToken = default);
}
