/*
 * Keeps a map from serial number to connected PED device, fed by two inputs: pings raised through
 * the asynchronous event manager, and the connection manager's removal event. A ping with a
 * response on an unseen connection builds a device, adds it and raises DeviceConnected, then runs
 * the enabled connect steps one after another. A null response or a removal takes every device on
 * that connection out and raises DeviceDisconnected. The last step reads the event log from its
 * sync point and saves the dose sessions it finds in one database context. It then writes the sync
 * point back and announces the change through the messenger.
 */
using System.Collections.Concurrent;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Extensions.Options;
using Melnolin.DoseVision2.Application.DataBlocks.Messages.DeviceDataBlocksChanged;
using Melnolin.DoseVision2.Application.Services;
using Melnolin.DoseVision2.Application.Settings;
using Melnolin.DoseVision2.DataAccessLayer;
using Melnolin.DoseVision2.DataAccessLayer.Entities;
using Melnolin.DoseVision2.Devices;
using Melnolin.DoseVision2.Devices.Connectivity;
using Melnolin.DoseVision2.Devices.Enums;
using Melnolin.DoseVision2.Devices.EventLogs;
using Melnolin.DoseVision2.Devices.EventLogs.EventLog.Entries;
using Melnolin.DoseVision2.Devices.Models;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadCalibrationData;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadCalibrationDueDate;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadLastCalibrationDate;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadLogSyncPoint;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadStatus;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadUser;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadWriteClock;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.WriteLogSyncPoint;
using Melnolin.DoseVision2.Devices.Protocol.ExtensionMethods;

namespace Melnolin.DoseVision2.Application.DeviceManagement;

/// <summary>
/// Turns the connections the connection manager finds into PED devices: a connection that answers a
/// ping becomes a device and gets the connect steps the options switch on; a connection that is
/// removed or stops answering takes its device away.
/// </summary>
public sealed class DeviceManager : IDeviceManager
{
    private readonly IDeviceConnectionManager _deviceConnectionManager;
    private readonly IDeviceFactory _deviceFactory;
    private readonly IAsynchronousEventManager _asynchronousEventManager;
    private readonly DeviceManagerOptions _options;
    private readonly IDeviceRepository _deviceRepository;
    private readonly IDeviceSettingsService _deviceSettingsService;
    private readonly IDoseVisionDbContextFactory _dbContextFactory;
    private readonly IMessenger _messenger;
    private readonly ILogger<DeviceManager> _logger;
    /// <summary>
    /// Changed from ping handlers and from the removal event, which can run at the same time; the
    /// atomic TryAdd and TryRemove calls decide which caller wins.
    /// </summary>
    private readonly ConcurrentDictionary<uint, PedDevice> _devices = new();

    public DeviceManager(IDeviceConnectionManager deviceConnectionManager, IDeviceFactory deviceFactory, IAsynchronousEventManager asynchronousEventManager,
        IOptions<DeviceManagerOptions> options, IDeviceRepository deviceRepository, IDeviceSettingsService deviceSettingsService,
        IDoseVisionDbContextFactory dbContextFactory, IMessenger messenger, ILogger<DeviceManager> logger)
    {
        _deviceConnectionManager = deviceConnectionManager;
        _deviceFactory = deviceFactory;
        _asynchronousEventManager = asynchronousEventManager;
        // The options are read once here, so a switch changed later does not affect this instance.
        _options = options.Value;
        _deviceRepository = deviceRepository;
        _deviceSettingsService = deviceSettingsService;
        _dbContextFactory = dbContextFactory;
        _messenger = messenger;
        _logger = logger;
    }

    /// <summary>
    /// Returns the live map, not a copy, so readers see devices added and removed after they got
    /// it.
    /// </summary>
    public IReadOnlyDictionary<uint, PedDevice> Devices => _devices;

    public event EventHandler<PedDeviceEventArgs>? DeviceConnected;

    public event EventHandler<PedDeviceEventArgs>? DeviceDisconnected;

    /// <summary>
    /// Both handlers are attached before the connection manager starts, so its first pings and
    /// removals are not missed.
    /// </summary>
    public Task Start()
    {
        _deviceConnectionManager.ConnectionRemoved += (_, connection) => RemoveDevice(connection);
        _asynchronousEventManager.Subscribe<DeviceConnectionPingEventArgs>(OnPing);
        return _deviceConnectionManager.Start();
    }

    private async Task OnPing(object sender, DeviceConnectionPingEventArgs eventArgs, CancellationToken cancellationToken)
    {
        // The sender is the connection that pinged; the cast throws if any other object raises
        // this event.
        var connection = (IDeviceConnection)sender;
        var ping = eventArgs.PingResponse;
        // A null response goes through the same removal as ConnectionRemoved, raising
        // DeviceDisconnected once for each device on the connection.
        if (ping is null)
        {
            RemoveDevice(connection);
            return;
        }

        // Every later ping of a connection that already has a device ends here, so the connect
        // steps run once per connection while its device stays.
        if (_devices.Values.Any(device => Equals(device.Connection, connection)))
        {
            return;
        }

        // The device is built before the add, so a losing duplicate is simply dropped. TryAdd also
        // fails when another connection already holds this serial number; the new connection then
        // gets no device.
        var pedDevice = _deviceFactory.Create(PingResponseVariantConverter.Convert(ping), ping.SerialNumber, ping.FirmwareVersion);
        pedDevice.Connection = connection;
        // Two pings of one new connection can arrive together; only the first adds the device.
        if (!_devices.TryAdd(pedDevice.SerialNumber, pedDevice))
        {
            return;
        }

        _logger.LogInformation("Device {SerialNumber} ({Variant}) connected on {Connection}", pedDevice.SerialNumber, pedDevice.Variant, connection);
        // This is raised before the connect steps, so subscribers see the device while the steps
        // still mark it busy. Handlers run synchronously on this thread.
        DeviceConnected?.Invoke(this, new PedDeviceEventArgs(pedDevice));
        // Awaited, so this ping handler finishes only when every enabled step has run.
        await RunConnectSteps(pedDevice, cancellationToken).ConfigureAwait(false);
    }

    private void RemoveDevice(IDeviceConnection connection)
    {
        // Enumerating a ConcurrentDictionary while removing from it does not throw.
        foreach (var pedDevice in _devices.Values.Where(device => Equals(device.Connection, connection)))
        {
            // Removes only if the entry still holds a value equal to this device. A device
            // re-added under the serial number meanwhile stays, and of two concurrent removals
            // only one raises DeviceDisconnected.
            if (_devices.TryRemove(new KeyValuePair<uint, PedDevice>(pedDevice.SerialNumber, pedDevice)))
            {
                _logger.LogInformation("Device {SerialNumber} disconnected", pedDevice.SerialNumber);
                DeviceDisconnected?.Invoke(this, new PedDeviceEventArgs(pedDevice));
            }
        }
    }

    /// <summary>
    /// Each step runs on its own: a failing step is logged and the next one still runs.
    /// </summary>
    private async Task RunConnectSteps(PedDevice device, CancellationToken cancellationToken)
    {
        // OnPing sets the connection before calling this. It is captured once, so every step uses
        // the same connection even if the device's property changes later.
        var connection = device.Connection!;
        // The steps run in this order, each awaited before the next starts.
        await Step(_options.SynchroniseClock, device, PedConnectionStatus.Busy,
            () => connection.SetClockDateTime(DateTime.UtcNow, cancellationToken)).ConfigureAwait(false);
        // Always enabled: every connected device gets its last connected date recorded, whatever
        // the options say.
        await Step(true, device, PedConnectionStatus.Busy,
            () => _deviceRepository.AddOrUpdateLastConnectedDate(device.SerialNumber, device.Variant, cancellationToken)).ConfigureAwait(false);
        await Step(_options.ReadPedUserInfo, device, PedConnectionStatus.ReadingPedUserInfo, async () =>
        {
            var user = await connection.SerialReadPedUserInfoAsync(cancellationToken).ConfigureAwait(false);
            // A null user makes this dereference throw; Step logs it, and no user id is written.
            await _deviceRepository.TryUpdateUserId(device.SerialNumber, device.Variant, user!.UserId, cancellationToken).ConfigureAwait(false);
        }).ConfigureAwait(false);
        await Step(_options.ReadCalibrationInfo, device, PedConnectionStatus.ReadingCalibrationInfo, async () =>
        {
            // All three reads finish before the repository write, so a failure in any of them
            // stores nothing. The due date is read through the device, and the other values
            // through the connection.
            var parameters = await connection.ReadCalibrationParameters(cancellationToken).ConfigureAwait(false);
            var calibrationInformation = new CalibrationInformation
            {
                A = parameters.A_uSv_h, B = parameters.B_uSv_h_cps, U = parameters.U_s, R = parameters.RatedRange_Sv_h,
                DateOfCalibration = (await connection.ReadDateOfCalibration(cancellationToken).ConfigureAwait(false)).ToTimestamp(),
                NextCalibrationDueOn = (await device.ReadNextCalibrationDueOn(cancellationToken).ConfigureAwait(false)).ToTimestamp()
            };
            await _deviceRepository.AddOrUpdateCalibrationInformation(device.SerialNumber, device.Variant, calibrationInformation, cancellationToken).ConfigureAwait(false);
        }).ConfigureAwait(false);
        // The settings service marks the device busy itself.
        await Step(_options.ReadDeviceSettings, device, null, () => _deviceSettingsService.ReadSettings(device, cancellationToken)).ConfigureAwait(false);
        // The status is only written to the debug log; nothing is stored.
        await Step(_options.ReadDeviceStatus, device, PedConnectionStatus.Busy, async () =>
            _logger.LogDebug("Device {SerialNumber} status {Status}", device.SerialNumber, await connection.ReadDeviceStatus(cancellationToken).ConfigureAwait(false))).ConfigureAwait(false);
        // Log sync runs last and shows ReadingLogs while it downloads and saves.
        await Step(_options.SyncLogs, device, PedConnectionStatus.ReadingLogs, () => SyncLogs(device, cancellationToken)).ConfigureAwait(false);
    }

    private async Task Step(bool enabled, PedDevice device, PedConnectionStatus? status, Func<Task> step)
    {
        // A disabled step changes nothing, not even the device status.
        if (!enabled)
        {
            return;
        }

        if (status is not null)
        {
            // StartTask here pairs with StopTask in the finally block, so the status is cleared
            // whether the step succeeds or throws. A null status leaves the device status to the
            // step itself.
            device.StartTask(status.Value);
        }

        try
        {
            await step().ConfigureAwait(false);
        }
        catch (Exception ex)
        {
            // Every exception is caught, cancellation included, so the remaining enabled steps
            // still start.
            _logger.LogWarning(ex, "Connect step failed on device {SerialNumber}", device.SerialNumber);
        }
        finally
        {
            if (status is not null)
            {
                device.StopTask();
            }
        }
    }

    /// <summary>
    /// Downloads the event log from the user sync point, stores each group that holds doses as a dose
    /// session with its records, then moves the sync point to the latest entry so nothing is stored twice.
    /// </summary>
    private async Task SyncLogs(PedDevice device, CancellationToken cancellationToken)
    {
        // Set by the callback when the data source reads the log pointers. It stays null if
        // reading ends before that, and then no sync point is written.
        ReadLogSyncPointResponse? syncPoint = null;
        var source = new DeviceConnectionEventLogDataSource(device.Connection!) { FullDownload = false, EventLogDataPointersRead = read => syncPoint = read };
        Guid? userId = null;
        var sessions = new List<DoseSessionEntity>();
        // Groups arrive one at a time while the log is being read; sessions are only collected
        // here and saved after the loop.
        await foreach (var group in new EventLogEntryGroupReader(new EventLogEntryReader(source)).ReadEventLogEntryGroup(cancellationToken).ConfigureAwait(false))
        {
            // A group without a user change belongs to the user of the group before it.
            userId = group.Entries.OfType<ChangeUserEventLogEntry>().LastOrDefault()?.Id ?? userId;
            // Example: group A has a change to user U and doses, group B has no user change and no
            // doses, and group C has doses. A and C are stored with U, while B is skipped but
            // still passes U on to C.
            var session = ToDoseSession(group, userId);
            if (session.Records.Length > 0)
            {
                sessions.Add(ToEntity(session, device));
            }
        }

        // One context and one SaveChanges hold all sessions. If reading or saving throws, nothing
        // is stored, and the exception reaches Step, which logs it.
        await using (var dbContext = _dbContextFactory.Create())
        {
            dbContext.DoseSessions.AddRange(sessions);
            await dbContext.SaveChangesAsync(cancellationToken).ConfigureAwait(false);
        }

        // The sync point moves only after the save has succeeded, so a failed run reads the same
        // entries again next time.
        if (syncPoint is not null)
        {
            await device.Connection!.WriteLogSyncPoint(new WriteLogSyncPointRequest
            {
                UserBlockRevision = syncPoint.LatestBlockRevision, UserEntryIndex = syncPoint.LatestEntryIndex
            }, cancellationToken).ConfigureAwait(false);
        }

        _logger.LogInformation("Device {SerialNumber}: {Count} dose sessions stored from its event log", device.SerialNumber, sessions.Count);
        // Sent even when no session was stored, so listeners reload after every completed sync.
        _messenger.Send(new DeviceDataBlocksChangedMessage(device.SerialNumber));
    }

    /// <summary>
    /// The session keeps the device's counts (10 nSv, 10 nSv/h), as the data block query reads them: its dose
    /// is the accumulated dose at its last reading. Each record pairs a dose reading with the peak dose rate
    /// logged at the same time, in µSv and µSv/h, as the export reads them.
    /// </summary>
    private static DoseSession ToDoseSession(EventLogEntryGroup group, Guid? userId)
    {
        // Only the first dose entry for each timestamp is kept, so a repeated reading gives one
        // record.
        var doses = group.Entries.OfType<DoseEventLogEntry>().DistinctBy(dose => dose.Timestamp).ToArray();
        // Peaks are not deduplicated; where several share a dose's timestamp, the last one is
        // used.
        var peaks = group.Entries.OfType<PeakDoseRateEventLogEntry>().ToArray();
        // Example: dose counts 1200 and 1500, each with a peak of 30 and 80 at its timestamp, give
        // records of 12 µSv at 0.3 µSv/h and 15 µSv at 0.8 µSv/h, with TotalDose 1500 and
        // PeakDoseRate 80. No doses or no peaks give 0 through DefaultIfEmpty. The group needs at
        // least one entry, since its first and last entries set the bounds.
        return new DoseSession
        {
            Records = doses.Select(dose => new DoseSessionRecord
            {
                Dose = dose.AccumulatedDose / 100m,
                DoseRate = (peaks.LastOrDefault(peak => peak.Timestamp == dose.Timestamp)?.PeakDoseRate ?? 0) / 100m,
                Timestamp = dose.Timestamp
            }).ToArray(),
            TotalDose = doses.Select(dose => (decimal)dose.AccumulatedDose).DefaultIfEmpty().Max(),
            PeakDoseRate = peaks.Select(peak => (decimal)peak.PeakDoseRate).DefaultIfEmpty().Max(),
            UserId = userId,
            StartTimestamp = group.Entries[0].Timestamp,
            EndTimestamp = group.Entries[^1].Timestamp,
            StartPointer = group.Entries[0].Pointer,
            EndPointer = group.Entries[^1].Pointer,
            EventLogGroup = group,
            IsTask = group.Entries.OfType<TaskEventLogEntry>().Any()
        };
    }

    private static DoseSessionEntity ToEntity(DoseSession session, PedDevice device)
    {
        // The id is made here, so each record can carry it as DoseSessionId before anything is
        // saved.
        var id = Guid.NewGuid();
        return new DoseSessionEntity
        {
            Id = id,
            SerialNumber = device.SerialNumber,
            Variant = device.Variant,
            AccumulatedDose = session.TotalDose,
            PeakDoseRate = session.PeakDoseRate,
            UserId = session.UserId,
            StartTimestamp = session.StartTimestamp.Timestamp,
            EndTimestamp = session.EndTimestamp.Timestamp,
            StartPointer = session.StartPointer.Position,
            EndPointer = session.EndPointer.Position,
            IsTask = session.IsTask,
            IsSurvey = session.IsSurvey,
            Records = session.Records.Select(record => new DoseRecordEntity
            {
                DoseSessionId = id, Dose = record.Dose, DoseRate = record.DoseRate, Timestamp = record.Timestamp.Timestamp
            }).ToList()
        };
    }
}
