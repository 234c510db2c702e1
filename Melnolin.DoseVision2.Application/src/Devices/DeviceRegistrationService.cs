/*
 * Registers and deregisters a PED for the signed-in user's organisation, writing to both the
 * device and the local repository. The public async methods can first ask the user to confirm
 * through a question dialog. They then call the private Register or DeRegister, which mark the
 * device busy with StartTask/StopTask, write to the device first and the repository second, and
 * raise RegistrationStatusChanged once both writes succeed. Failures inside those helpers are
 * logged at debug level and come back as DeviceRegistrationErrorCode.Error, which the public
 * methods turn into false. Successful operations go to telemetry with the serial number and the
 * device manager's device count.
 */
using Melnolin.DoseVision2.Application.DeviceManagement;
using Melnolin.DoseVision2.Application.Services;
using Melnolin.DoseVision2.Application.UserInterface;
using Melnolin.DoseVision2.Devices;
using Melnolin.DoseVision2.Devices.Models;
using Melnolin.DoseVision2.Devices.Protocol.Enums;

namespace Melnolin.DoseVision2.Application.Devices;

public class DeviceRegistrationService : IDeviceRegistrationService
{
    #region Paramaters

    /// <summary>
    /// The device manager
    /// </summary>
    private readonly IDeviceManager _deviceManager;

    /// <summary>
    /// The device repository
    /// </summary>
    private readonly IDeviceRepository _deviceRepository;

    /// <summary>
    /// The dialog service
    /// </summary>
    private readonly IDialogService _dialogService;

    /// <summary>
    /// The log
    /// </summary>
    private readonly ILogger<DeviceRegistrationService> _logger;

    /// <summary>
    /// The telemetry service
    /// </summary>
    private readonly ITelemetry _telemetry;

    /// <summary>
    /// The user manager
    /// </summary>
    private readonly IDoseVisionUserManager _userManager;

    #endregion

    #region Constructors/Destructors

    public DeviceRegistrationService(
        ILogger<DeviceRegistrationService> logger,
        IDeviceManager deviceManager,
        IDialogService dialogService,
        IDeviceRepository deviceRepository,
        ITelemetry telemetry,
        IDoseVisionUserManager userManager)
    {
        _logger = logger;
        _deviceManager = deviceManager;
        _dialogService = dialogService;
        _deviceRepository = deviceRepository;
        _telemetry = telemetry;
        _userManager = userManager;
    }

    #endregion

    #region Events

    /// <summary>
    /// Occurs when [board registration state changed].
    /// </summary>
    public event EventHandler<Application.Services.EventArgs.RegistrationStatusChangedEventArgs>? RegistrationStatusChanged;

    #endregion

    #region Methods

    /// <summary>
    /// Returns true only when Register reports Success; a declined or undecided confirmation
    /// returns false without touching the device.
    /// </summary>
    public async Task<bool> RegisterDeviceAsync(
        PedDevice device,
        string registrationKey,
        bool showConfirmation = false,
        CancellationToken cancellationToken = default)
    {
        var confirmationQuestion = "Would you like to register this PED with DoseVision?" + Environment.NewLine +
            Environment.NewLine +
            "This will allow you to view it's information whilst it is disconnected" +
            " and its settings and data will be protected from unauthorised users" + Environment.NewLine +
            Environment.NewLine + "Choosing no will leave the PED open for changes" +
            " and data download for other DoseVision users";

        // Only read when showConfirmation is true; without a dialog the second check below is
        // skipped entirely.
        bool? dialogResult = false;

        if (showConfirmation)
        {
            dialogResult = _dialogService.ShowQuestionDialog(confirmationQuestion, "Register PED?", 700, 500);
        }

        // if this is undecided or if they have said no, return the device but unregistered
        if (showConfirmation && dialogResult != true)
        {
            // Both an explicit no (false) and a dialog closed without an answer (null) end here.
            return false;
        }

        var response = false;

        try
        {
            // Register turns failures inside its try block into Error, so exceptions reaching the
            // catch below come from outside it, such as StartTask or the telemetry call.
            var result = await Register(device, registrationKey, cancellationToken);

            if (result == DeviceRegistrationErrorCode.Success)
            {
                response = true;

                // The device count is read after registration, from the device manager rather than
                // the repository.
                _telemetry.TrackEvent(WellKnownTelemetryEventNames.DEVICE_REGISTERED, new Dictionary<string, string>
                {
                    {"Device Serial Number", $"{device.SerialNumber}"},
                    {"Total Devices", $"{_deviceManager.Devices.Count}"},
                });
            }
        }
        catch (Exception e)
        {
            Console.WriteLine(e);
            // The bare throw rethrows with the original stack trace after the console write.
            throw;
        }

        return response;
    }

    /// <summary>
    /// Returns true for every result except Error, including a device that is
    /// not connected and so was left as it was.
    /// </summary>
    public async Task<bool> DeRegisterDeviceAsync(
        PedDevice device,
        bool showConfirmation = false,
        CancellationToken cancellationToken = default)
    {
        var confirmationQuestion = "Do you with to remove this PED? " + Environment.NewLine + Environment.NewLine +
            "Removing it will return it to an open state where any DoseVision user can change settings or download the logged data";

        bool? dialogResult = false;

        if (showConfirmation)
        {
            dialogResult = _dialogService.ShowQuestionDialog(confirmationQuestion, "Remove registered PED?", 700, 400);
        }

        // if this is undecided or if they have said no, return the device but unregistered
        if (showConfirmation && dialogResult != true)
        {
            return false;
        }

        var response = false;

        try
        {
            var result = await DeRegister(device, cancellationToken);

            // NotConnected-style outcomes count as success here, so telemetry is also sent for a
            // device that was left unchanged.
            if (result != DeviceRegistrationErrorCode.Error)
            {
                response = true;

                _telemetry.TrackEvent(WellKnownTelemetryEventNames.DEVICE_DEREGISTERED, new Dictionary<string, string>
                {
                    { "Device Serial Number", $"{device.SerialNumber}" },
                    { "Total Devices", $"{_deviceManager.Devices.Count}" },
                });
            }
        }
        catch (Exception e)
        {
            Console.WriteLine(e);
            throw;
        }

        return response;
    }

    /// <summary>
    /// Stores the device
    /// </summary>
    /// <param name="device">The device.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns></returns>
    public async Task StoreDeviceAsync(PedDevice device, CancellationToken cancellationToken = default)
    {
        // Only persists the device; it neither registers it nor raises RegistrationStatusChanged.
        await _deviceRepository.Store(device, cancellationToken);
    }

    /// <summary>
    /// De registers the specified board registration.
    /// </summary>
    /// <param name="device">The device.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>The result of the deregistration.</returns>
    private async Task<DeviceRegistrationErrorCode> DeRegister(
        PedDevice device,
        CancellationToken cancellationToken = default)
    {
        // StartTask runs before the try, while the finally below calls StopTask on every exit from
        // the try, including the early Error return.
        device.StartTask(PedConnectionStatus.WritingRegistrationInfo);

        var response = DeviceRegistrationErrorCode.Success;

        try
        {
            // A disconnected device skips all work and the method returns Success, with no
            // repository change and no event.
            if (device.IsConnected)
            {
                // A signed-in user with an organisation id is required even though the id is not
                // passed to the calls below.
                if (_userManager?.CurrentUser?.Organisation.Id == null)
                {
                    return DeviceRegistrationErrorCode.Error;
                }

                // The device is cleared before the repository; if clearing throws, the repository
                // entry stays, and if the repository call throws, the device is already cleared
                // but the result is Error and no event is raised.
                await device.ClearDeviceRegistration(cancellationToken).ConfigureAwait(false);
                await _deviceRepository.RemoveDeviceRegistrationAsync(device.SerialNumber, device.Variant, cancellationToken).ConfigureAwait(false);

                RegistrationStatusChanged?.Invoke(this, new Application.Services.EventArgs.RegistrationStatusChangedEventArgs(device.SerialNumber!, Application.Services.Enums.RegistrationStatus.NotRegistered));
            }
        }
        catch (Exception ex)
        {
            // Failures are logged only at debug level and come back as Error.
            _logger.LogDebug(ex, $"DeRegister Exception");

            return DeviceRegistrationErrorCode.Error;
        }
        finally
        {
            device.StopTask();
        }

        return response;
    }

    /// <summary>
    /// Registrars the specified board registration.
    /// </summary>
    /// <param name="device">The device.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>The result of the registration.</returns>
    private async Task<DeviceRegistrationErrorCode> Register(
        PedDevice device,
        string registrationKey,
        CancellationToken cancellationToken = default)
    {
        // Unlike DeRegister, there is no IsConnected check, so the device write below is attempted
        // regardless.
        device.StartTask(PedConnectionStatus.WritingRegistrationInfo);

        var response = DeviceRegistrationErrorCode.Success;

        try
        {
            if (_userManager?.CurrentUser?.Organisation.Id == null)
            {
                return DeviceRegistrationErrorCode.Error;
            }

            var organisationId = _userManager.CurrentUser.Organisation.Id;

            // The registration written to the device carries only the organisation id.
            await device.WriteDeviceRegistration(
                    new DeviceRegistration
                    {
                        OrganisationId = organisationId,
                    },
                    cancellationToken)
                .ConfigureAwait(false);
            // The repository entry is keyed by serial number and variant, matching
            // RemoveDeviceRegistrationAsync in DeRegister.
            await _deviceRepository.SetOrganisationIdAsync(device.SerialNumber, device.Variant, organisationId, cancellationToken).ConfigureAwait(false);

            // Raised only after both the device write and the repository update have completed
            // without throwing.
            RegistrationStatusChanged?.Invoke(this, new Application.Services.EventArgs.RegistrationStatusChangedEventArgs(device.SerialNumber!, Application.Services.Enums.RegistrationStatus.Registered));
        }
        catch (Exception ex)
        {
            _logger.LogDebug(ex, $"Register Exception");

            return DeviceRegistrationErrorCode.Error;
        }
        finally
        {
            device.StopTask();
        }

        return response;
    }
    #endregion
}
