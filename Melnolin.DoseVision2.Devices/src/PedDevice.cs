using Microsoft.Extensions.Logging;
using Melnolin.DoseVision2.Devices.Connectivity;
using Melnolin.DoseVision2.Devices.Enums;
using Melnolin.DoseVision2.Devices.Models;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.WriteOrganisationId;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.WriteUser;

namespace Melnolin.DoseVision2.Devices;

/// <summary>
/// A PED known by its identity, with the connection it is reached through, its settings and the
/// task it is busy with.
/// </summary>
public sealed class PedDevice : IPedDevice
{
    private readonly ILogger<PedDevice> _logger;

    public PedDevice(ILogger<PedDevice> logger)
    {
        _logger = logger;
    }

    public uint SerialNumber { get; init; }
    public PedDeviceVariant Variant { get; init; }
    public Version? FirmwareVersion { get; init; }
    public IDeviceConnection? Connection { get; set; }
    public bool IsConnected => Connection?.IsConnected ?? false;
    public DeviceSettings Settings { get; set; } = new();

    public PedConnectionStatus ConnectionStatus { get; private set; }
    public event EventHandler<PedConnectionStatusChangedEventArgs>? ConnectionStatusChanged;

    public void StartTask(PedConnectionStatus connectionStatus) => SetConnectionStatus(connectionStatus);

    public void StopTask() => SetConnectionStatus(PedConnectionStatus.Idle);

    private void SetConnectionStatus(PedConnectionStatus connectionStatus)
    {
        ConnectionStatus = connectionStatus;
        ConnectionStatusChanged?.Invoke(this, new PedConnectionStatusChangedEventArgs(connectionStatus));
    }

    /// <summary>
    /// Writes the coerced registration: the organisation, then the user where the firmware
    /// supports user assignment.
    /// </summary>
    public async Task WriteDeviceRegistration(DeviceRegistration registration, CancellationToken cancellationToken = default)
    {
        var connection = Connection ?? throw new InvalidOperationException("The device has no connection.");
        var coerced = DeviceRegistration.Coerce(registration);

        _logger.LogTrace("Writing registration to {SerialNumber}: organisation {OrganisationId}, user {UserId}", SerialNumber, coerced.OrganisationId, coerced.UserId);
        await connection.WriteOrganisationId(coerced.OrganisationId, cancellationToken).ConfigureAwait(false);

        if (DeviceFirmwareFeatures.UserAssignmentSupported(this))
        {
            await connection.WriteUser(new WriteUserRequest { Id = coerced.UserId, DisplayName = coerced.DisplayName }, cancellationToken).ConfigureAwait(false);
        }
    }

    /// <summary>
    /// Writes an empty registration: no organisation and no user.
    /// </summary>
    public Task ClearDeviceRegistration(CancellationToken cancellationToken = default) =>
        WriteDeviceRegistration(new DeviceRegistration(), cancellationToken);
}
