/*
 * Syncs users, device registrations, calibration data and device-user assignments between the
 * local database and a remote API. Each pass goes through Synchronise, which is guarded by a
 * one-slot semaphore, so a request arriving while a pass runs is dropped rather than queued.
 * Requests come from the event bus, InitialiseAsync, Run or a ten-minute loop. A pass checks the
 * stored token and the organisation's subscription, then runs its steps in a fixed order. Each
 * step opens its own database context and API client, and most steps catch their own errors,
 * reporting them through a timestamped message log that is also raised as an event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Melnolin.DoseVision2.Application.Services;
using Melnolin.DoseVision2.Application.Services.Authentication;
using Melnolin.DoseVision2.Application.Services.Common;
using Melnolin.DoseVision2.DataAccessLayer;
using Melnolin.DoseVision2.DataAccessLayer.Entities;
using Melnolin.DoseVision2.Devices;
using Melnolin.DoseVision2.Devices.Enums;

namespace Melnolin.DoseVision2.Application.OpenApi
{
    public sealed partial class CloudSyncService : ICloudSyncService, IAsyncInitialisable
    {
        private readonly IDoseVisionDbContextFactory _doseVisionDbContextFactory;
        private readonly IOpenApiClientFactory _openApiClientFactory;
        private readonly IOpenIdConnectTokenStore _openIdConnectTokenStore;
        private readonly IDoseVisionUserManager _doseVisionUserManager;
        private readonly IAsynchronousEventManager _asynchronousEventManager;
        private readonly ILogger<CloudSyncService> _logger;
        /// <summary>
        /// Backing field for Running; it is changed only through that property's setter, which
        /// raises the change events.
        /// </summary>
        private bool _running;
        /// <summary>
        /// Initial count of one, taken with a zero timeout in Synchronise, so it works as a
        /// non-blocking busy flag rather than a queue.
        /// </summary>
        private readonly SemaphoreSlim _synchronisationSemaphore = new(1);
        /// <summary>
        /// Grows until ClearMessages is called; every read and write goes through _messageLock
        /// because passes run on thread-pool threads.
        /// </summary>
        private readonly List<string> _messages = new();
        private readonly object _messageLock = new();

        public CloudSyncService(IDoseVisionDbContextFactory doseVisionDbContextFactory, IOpenApiClientFactory openApiClientFactory, IOpenIdConnectTokenStore openIdConnectTokenStore, IDoseVisionUserManager doseVisionUserManager, IAsynchronousEventManager asynchronousEventManager, ILogger<CloudSyncService> logger)
        {
            _doseVisionDbContextFactory = doseVisionDbContextFactory;
            _openApiClientFactory = openApiClientFactory;
            _openIdConnectTokenStore = openIdConnectTokenStore;
            _doseVisionUserManager = doseVisionUserManager;
            _asynchronousEventManager = asynchronousEventManager;
            _logger = logger;
            // Once the service is built, every RequestSynchronisationEventArgs raised on the bus
            // schedules a pass through OnRequestSynchronisationEvent.
            _asynchronousEventManager.Subscribe<RequestSynchronisationEventArgs>(OnRequestSynchronisationEvent);
        }

        /// <summary>
        /// Drops null or blank text. Otherwise it prefixes the local time, e.g. "[14:05:09] Sync
        /// users", appends the line under the lock, and raises the event after the lock is
        /// released, so the lock is not held while handlers run.
        /// </summary>
        private void AddMessage(string message)
        {
            if (string.IsNullOrWhiteSpace(message)) return;

            var line = $"[{DateTime.Now:HH:mm:ss}] {message}";

            lock (_messageLock)
            {
                _messages.Add(line);
            }

            _asynchronousEventManager.Raise(this, new CloudSyncMessageEventArgs(line));
        }

        /// <summary>
        /// Task.Run moves the pass off the raiser's thread. The same token can cancel both the
        /// scheduling and the pass itself.
        /// </summary>
        private Task OnRequestSynchronisationEvent(object? sender, RequestSynchronisationEventArgs eventArgs, CancellationToken cancellationToken = default)
            => Task.Run(() => Synchronise(cancellationToken), cancellationToken);

        private async Task Synchronise(CancellationToken cancellationToken = default)
        {
            // If the synchronisation is already running we ignore this request. 
            if (!await _synchronisationSemaphore.WaitAsync(TimeSpan.Zero, cancellationToken).ConfigureAwait(false))
            {
                // This return comes before the try, so only a caller that actually took the
                // semaphore reaches the finally that releases it.
                return;
            }

            Running = true;

            AddMessage("Sync started");

            try
            {
                // A false result still runs the finally, which logs the finish line, clears
                // Running and frees the slot.
                if (!await CanSynchronise(cancellationToken))
                {
                    AddMessage("Sync stopped because we can't sync");
                    return;
                }

                AddMessage("Sync users");
                // The steps run one after another. A failure fetching the user list escapes
                // SynchroniseUsers to the catch below and ends the pass. The device steps catch
                // errors internally, so a failure in one of them lets the later steps still run.
                await SynchroniseUsers(cancellationToken).ConfigureAwait(false);
                await UpdateRemoteDeviceIds(cancellationToken).ConfigureAwait(false);
                await UpdateRegisteredDevices(cancellationToken).ConfigureAwait(false);
                await UpdateDeviceCalibrationInformation(cancellationToken).ConfigureAwait(false);
                await UpdateDeviceUsers(cancellationToken).ConfigureAwait(false);
                AddMessage("Sync datablocks");
                await SynchroniseDataBlocks(cancellationToken).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                // The exception is only recorded as a message and not rethrown, so awaiting Run or
                // InitialiseAsync completes normally after a failed pass.
                AddMessage($"Error! {e.Message}");
                return;
            }
            finally
            {
                // Runs after success, after the early return and after an error. Running is reset
                // before the release, so the next pass that takes the slot can set it to true
                // again.
                AddMessage($"sync finished..");
                Running = false;
                _synchronisationSemaphore.Release();
            }
        }

        /// <summary>
        /// Starts the periodic loop without awaiting it and without the token, so cancelling this
        /// call does not stop that loop. The returned task is the first pass only.
        /// </summary>
        public Task InitialiseAsync(CancellationToken cancellationToken = default)
        {
            _ = Task.Run(SynchronisePeriodically);
            return Task.Run(() => Synchronise(cancellationToken), cancellationToken);
        }

        /// <summary>
        /// Returns an array copied under the lock, so callers can enumerate it while new messages
        /// are being added.
        /// </summary>
        public IReadOnlyCollection<string> Messages
        {
            get
            {
                lock (_messageLock)
                {
                    return _messages.ToArray();
                }
            }
        }

        public void ClearMessages()
        {
            lock (_messageLock)
            {
                _messages.Clear();
            }

            // An empty line here marks a reset for listeners. AddMessage never raises an empty
            // line because it discards blank text.
            _asynchronousEventManager.Raise(this, new CloudSyncMessageEventArgs(string.Empty));
        }

        /// <summary>
        /// Setting the current value does nothing. A real change raises both the bus event and the
        /// RunningChanged event, in that order.
        /// </summary>
        public bool Running
        {
            get => _running;
            private set
            {
                if (_running == value) return;
                _running = value;
                _asynchronousEventManager.Raise(this, new CloudSyncRunningStatusChangedEventArgs(value));
                RunningChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Calls Synchronise directly on the caller's context. If a pass is already running, the
        /// returned task completes at once without doing anything.
        /// </summary>
        public Task Run(CancellationToken cancellationToken = default)
        {
            return Synchronise(cancellationToken);
        }

        public event EventHandler? RunningChanged;

        /// <summary>
        /// Waits ten minutes before each pass, so the first periodic pass starts ten minutes after
        /// initialisation. The loop has no exit or token. The empty catch keeps it alive if a pass
        /// throws.
        /// </summary>
        private async Task SynchronisePeriodically()
        {
            while (true)
            {
                await Task.Delay(TimeSpan.FromMinutes(10)).ConfigureAwait(false);
                
                try
                {
                    await Synchronise().ConfigureAwait(false);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Returns false, with a message, when there is no token, when the refresh token is
        /// missing, when the token has expired, or when the refreshed user's organisation does not
        /// have an Active subscription.
        /// </summary>
        private async Task<bool> CanSynchronise(CancellationToken cancellationToken = default)
        {
            var openIdConnectToken = await _openIdConnectTokenStore.Get(cancellationToken);
            if (openIdConnectToken is null)
            {
                AddMessage("Auth token is not set");
                return false;
            }

            // Expiry counts as reached at equality: an ExpiresOn equal to the current instant
            // already fails this check.
            if (openIdConnectToken.RefreshToken is null || openIdConnectToken.ExpiresOn <= DateTimeOffset.Now)
            {
                AddMessage($"Auth token expired: {openIdConnectToken.ExpiresOn}");
                return false;
            }

            // Refresh is awaited here, so the subscription status checked below is the one it
            // returns rather than a cached value.
            var user = await _doseVisionUserManager.Refresh(cancellationToken).ConfigureAwait(false);
            if (user.Organisation.SubscriptionStatus != SubscriptionStatus.Active)
            {
                AddMessage($"License status: {user.Organisation.SubscriptionStatus}");
                return false;
            }

            return user is not null;
        }

        /// <summary>
        /// Matches the device by parsing the text serial as a uint. A serial that does not parse, a
        /// missing device, or any database error is swallowed, and the device is left unchanged.
        /// </summary>
        private async Task UpdateLastSynchronised(string serialNumber, CancellationToken cancellationToken = default)
        {
            try
            {
                var dbContext = _doseVisionDbContextFactory.Create();

                var existingDevice = await dbContext.Devices
                    .Where(x => x.SerialNumber == uint.Parse(serialNumber))
                    .FirstOrDefaultAsync(cancellationToken);

                if (existingDevice is not null)
                {
                    existingDevice.LastSynchronised = DateTimeOffset.UtcNow;
                    await dbContext.SaveChangesAsync(cancellationToken);
                }
            }
            catch
            {
                
            }
        }

        /// <summary>
        /// Fills in CloudStorageId for local devices that lack one. For each remote device in the
        /// list, it looks for a local device in the current user's organisation with the same
        /// serial and a null id. Devices that already have an id are never overwritten. For
        /// example, remote serial "0001234" parses to 1234 and matches a local device with
        /// SerialNumber 1234.
        /// </summary>
        private async Task UpdateRemoteDeviceIds(CancellationToken cancellationToken)
        {
            try
            {
                var apiClient = _openApiClientFactory.Create();
                var userProfile = await apiClient.SyncClientGetCurrentUserProfileAsync(cancellationToken).ConfigureAwait(false);
                var organisationId = userProfile.Organisation.Id;
                var devices = await apiClient.SyncClientGetDevicesAsync(cancellationToken).ConfigureAwait(false);
                foreach (var device in devices)
                {
                    try
                    {
                        // A new context per remote device keeps a failed save from carrying
                        // tracked changes into the next device.
                        var dbContext = _doseVisionDbContextFactory.Create();
                        
                        var existingDevice = await dbContext.Devices
                            .Where(x => x.OrganisationId == organisationId)
                            .Where(x => x.SerialNumber == uint.Parse(device.SerialNumber))
                            .Where(x => x.CloudStorageId == null)
                            .FirstOrDefaultAsync(cancellationToken).ConfigureAwait(false);

                        if (existingDevice is not null)
                        {
                            existingDevice.CloudStorageId = device.Id;
                            await dbContext.SaveChangesAsync(cancellationToken).ConfigureAwait(false);
                        }
                    }
                    catch (Exception e)
                    {
                        // A failure for one device is logged and the loop moves on to the next
                        // remote device.
                        AddMessage($"Failed to updated device id `{device.SerialNumber}`: {e.Message}");
                    }
                }
            }
            catch (Exception e)
            {
                AddMessage($"Failed to updated device ids: {e.Message}");
            }
        }

        private async Task SynchroniseUsers(CancellationToken cancellationToken = default)
        {
            // The user list fetch is outside any try, so its failure propagates to Synchronise,
            // unlike the per-user errors below.
            foreach (var user in await _openApiClientFactory.Create().SyncClientGetUsersAsync(cancellationToken))
            {
                AddMessage($"Syncing {user.DisplayName} [{user.Id}]");
                try
                {
                    // Errors for one user are logged and do not stop the remaining users.
                    await CreateOrUpdateWorker(user, cancellationToken);
                }
                catch (Exception e)
                {
                    AddMessage($"Error syncing user profile: {e.Message}");
                }
            }
        }

        /// <summary>
        /// Pushes calibration data for each device whose calibration changed after its last push.
        /// It needs the current user to hold ManageOrganisation or CalibrateDevices. One context is
        /// shared across the whole loop.
        /// </summary>
        private async Task UpdateDeviceCalibrationInformation(CancellationToken cancellationToken = default)
        {
            try
            {
                var dbContext = _doseVisionDbContextFactory.Create();
                var client = _openApiClientFactory.Create();

                var userProfile = await client.SyncClientGetCurrentUserProfileAsync(cancellationToken).ConfigureAwait(false);
                var organisationId = userProfile.Organisation.Id;

                AddMessage($"Updating device calibration information for `{organisationId:B}`");

                if (!RequireAnyPermission(userProfile, UserPermissions.ManageOrganisation, UserPermissions.CalibrateDevices))
                {
                    AddMessage("Current user cannot update device calibration information as they cannot manage equipment or manage the organisation");
                    return;
                }

                await foreach (var deviceEntity in dbContext.Devices
                    .Where(x => x.CalibrationInformationLastChanged > x.CalibrationInformationLastSynchronised)
                    .Include(deviceEntity => deviceEntity.CalibrationInformation)
                    .Where(x => x.CalibrationInformation != null)
                    .AsAsyncEnumerable())
                {
                    try
                    {
                        if (deviceEntity.CalibrationInformation is null)
                        {
                            // This scenario should never happen, but we check as keeps 
                            // the compiler happy (don't have to use ! evertywhere.)
                            continue;
                        }

                        AddMessage($"Updating calibration for `{deviceEntity.SerialNumber} - {deviceEntity.Variant}`");

                        // The serial is zero-padded to seven digits, e.g. 1234 becomes "0001234".
                        // The device type is sent as the text of the mapped enum value.
                        await client.SyncClientSetDeviceCalibrationAsync(new SetDeviceCalibrationRequest()
                        {
                            DeviceType = $"{ConvertToDeviceType(deviceEntity.Variant)}",
                            SerialNumber = $"{deviceEntity.SerialNumber:D7}",
                            A = deviceEntity.CalibrationInformation.A,
                            B = deviceEntity.CalibrationInformation.B,
                            U = deviceEntity.CalibrationInformation.U,
                            R = deviceEntity.CalibrationInformation.R,
                            DateOfCalibration = (DateTimeOffset)deviceEntity.CalibrationInformation.DateOfCalibration,
                            NextCalibrationDueOn = (DateTimeOffset)deviceEntity.CalibrationInformation.NextCalibrationDueOn
                        }, cancellationToken).ConfigureAwait(false);

                        // The device is stamped only after the remote call succeeds. A failed
                        // device keeps its older stamp, still matches the query filter, and is
                        // retried on the next pass.
                        deviceEntity.CalibrationInformationLastSynchronised = DateTimeOffset.Now;
                        await dbContext.SaveChangesAsync(cancellationToken).ConfigureAwait(false);

                        AddMessage($"Updated calibration for `{deviceEntity.SerialNumber} - {deviceEntity.Variant}`");
                    }
                    catch (Exception e)
                    {
                        AddMessage($"Failed to update device calibration: {e.Message}");
                    }
                    finally
                    {
                        // Clearing the tracker after every device, success or failure, keeps a
                        // failed device's pending edits out of the next device's SaveChangesAsync.
                        dbContext.ChangeTracker.Clear();
                    }
                }
            }
            catch (Exception e)
            {
                _logger.LogWarning(e, "Failed to update device calibration information");
                AddMessage($"Failed to update device calibration information: {e.Message}");
            }
        }

        /// <summary>
        /// Walks the devices whose current organisation differs from the one recorded at the last
        /// sync, and registers or deregisters them against the current user's organisation.
        /// </summary>
        private async Task UpdateRegisteredDevices(CancellationToken cancellationToken = default)
        {
            var dbContext = _doseVisionDbContextFactory.Create();
            var client = _openApiClientFactory.Create();

            try
            {
                var userProfile = await client.SyncClientGetCurrentUserProfileAsync(cancellationToken).ConfigureAwait(false);
                var organisationId = userProfile.Organisation.Id;

                AddMessage($"Updating device registry for organisation `{organisationId:B}`");

                await foreach (var deviceRegistration in dbContext.Devices
                    .Where(x => x.OrganisationId != x.OrganisationIdAtLastSynchronisation)
                    .AsAsyncEnumerable())
                {
                    var deviceRegistrationHasChanged =
                        deviceRegistration.OrganisationId != deviceRegistration.OrganisationIdAtFirstConnection ||
                        deviceRegistration.OrganisationId != deviceRegistration.OrganisationIdAtLastSynchronisation;

                    // Registration case: the device now belongs to the current organisation but
                    // was last synced elsewhere. For example, last synced to X and now owned by
                    // the current organisation.
                    var deviceShouldBeRegisteredToTheOrganisation = deviceRegistration.OrganisationId == organisationId && deviceRegistration.OrganisationIdAtLastSynchronisation != organisationId;

                    // Deregistration case: the device was last synced to, or first connected
                    // under, the current organisation and now belongs to another one. This
                    // requires OrganisationId to differ from the current organisation while the
                    // registration case requires them to be equal, so at most one of the two
                    // branches runs.
                    var deviceShouldBeDeregisteredFromTheOrganisation = (deviceRegistration.OrganisationIdAtLastSynchronisation == organisationId ||
                        deviceRegistration.OrganisationIdAtFirstConnection == organisationId) && deviceRegistration.OrganisationId != organisationId;

                    var deviceRegistrationUpdated = false;
                    Guid? registeredDeviceId = default;

                    if (deviceRegistrationHasChanged && deviceShouldBeRegisteredToTheOrganisation)
                    {
                        AddMessage($"Registering `{deviceRegistration.SerialNumber} - {deviceRegistration.Variant}` to `{organisationId:N}`");

                        try
                        {
                            // The id returned by registration becomes the device's CloudStorageId
                            // when the row is saved below.
                            registeredDeviceId = await client.SyncClientRegisterDeviceAsync(new DeviceRegistrationRequest()
                            {
                                RegistrationKey = "NO",
                                SerialNumber = $"{deviceRegistration.SerialNumber:D7}",
                                Type = ConvertToDeviceType(deviceRegistration.Variant)
                            }, cancellationToken).ConfigureAwait(false);

                            deviceRegistrationUpdated = true;
                        }
                        catch (Exception e)
                        {
                            AddMessage($"Failed to register device: {e.Message}");
                        }
                    }

                    if (deviceRegistrationHasChanged && deviceShouldBeDeregisteredFromTheOrganisation)
                    {
                        AddMessage($"Unregistering `{deviceRegistration.SerialNumber} - {deviceRegistration.Variant}` from `{organisationId:N}`");

                        try
                        {
                            await client.SyncClientDeregisterDeviceAsync(new DeviceDeregistrationRequest()
                            {
                                SerialNumber = $"{deviceRegistration.SerialNumber:D7}",
                                Type = ConvertToDeviceType(deviceRegistration.Variant)
                            }, cancellationToken).ConfigureAwait(false);

                            deviceRegistrationUpdated = true;
                            // After a deregistration the device has no cloud id, so the null
                            // written below clears CloudStorageId.
                            registeredDeviceId = default;
                        }
                        catch (Exception e)
                        {
                            AddMessage($"Failed to deregister device: {e.Message}");
                        }
                    }

                    // The row is updated only after a successful remote call. It then records the
                    // new organisation as synced, so the query no longer returns it. A failed call
                    // leaves the row unchanged, and it is returned again on the next pass.
                    if (deviceRegistrationUpdated)
                    {
                        deviceRegistration.OrganisationIdLastSynchronised = DateTimeOffset.UtcNow;
                        deviceRegistration.OrganisationIdAtLastSynchronisation = deviceRegistration.OrganisationId;
                        deviceRegistration.CloudStorageId = registeredDeviceId;
                        await dbContext.SaveChangesAsync(cancellationToken).ConfigureAwait(false);
                    }
                }

                AddMessage("Done updating device registry");
            }
            catch (Exception e)
            {
                AddMessage($"Error updating device registry: {e.Message}");
            }
        }

        /// <summary>
        /// Pushes device-to-user assignments for devices whose user changed after the last push. It
        /// uses the same permission rule as calibration.
        /// </summary>
        private async Task UpdateDeviceUsers(CancellationToken cancellationToken = default)
        {
            var dbContext = _doseVisionDbContextFactory.Create();
            var client = _openApiClientFactory.Create();

            try
            {
                var userProfile = await client.SyncClientGetCurrentUserProfileAsync(cancellationToken).ConfigureAwait(false);
                var organisationId = userProfile.Organisation.Id;

                AddMessage($"Updating device user registry for organisation `{organisationId:B}`");

                if (!RequireAnyPermission(userProfile, UserPermissions.ManageOrganisation, UserPermissions.CalibrateDevices))
                {
                    AddMessage("Current user cannot update device user registry as they cannot manage equipment or manage the organisation");
                    return;
                }

                await foreach (var deviceUser in dbContext.Devices
                    .Where(x => x.UserIdLastChanged > x.UserIdLastSynchronised)
                    .AsAsyncEnumerable())
                {
                    try
                    {
                        await client.SyncClientAssignDeviceAsync(new AssignDeviceCommand()
                        {
                            OrganisationId = organisationId,
                            DeviceType = ConvertToDeviceType(deviceUser.Variant),
                            SerialNumber = $"{deviceUser.SerialNumber}",
                            UserId = deviceUser.UserId
                        }, cancellationToken).ConfigureAwait(false);

                        // The device is marked only after the assign call succeeds, so failed
                        // devices stay eligible for the next pass.
                        deviceUser.MarkUserIdAsSynchronised();
                    }
                    catch (Exception e)
                    {
                        AddMessage($"Failed to deregister device: {e.Message}");
                    }

                    // The save runs for every device, whether the assign call succeeded or failed.
                    await dbContext.SaveChangesAsync(cancellationToken);
                }


                AddMessage("Done updating device registry");
            }
            catch (Exception e)
            {
                AddMessage($"Error updating device registry: {e.Message}");
            }
        }

        /// <summary>
        /// Returns true when the profile holds the first permission or any of the others. A null
        /// profile is treated as having no permissions. For example, a user holding only
        /// CalibrateDevices passes when the call names (ManageOrganisation, CalibrateDevices).
        /// </summary>
        private bool RequireAnyPermission(UserProfile? userProfile, UserPermissions permission, params UserPermissions[] permissions)
        {
            var userPermissions = userProfile?.Permissions ?? Array.Empty<UserPermissions>();

            if (userPermissions.Contains(permission))
                return true;

            return permissions is not null && permissions.Any(x => userPermissions.Contains(x));
        }

        /// <summary>
        /// Maps local hardware variants to the API's device types. Any variant not listed maps to
        /// Unknown.
        /// </summary>
        private DeviceType ConvertToDeviceType(PedDeviceVariant variant) => variant switch
        {
            PedDeviceVariant.Unknown => DeviceType.Unknown,
            PedDeviceVariant.Ped6001 => DeviceType.PED2,
            PedDeviceVariant.Ped7001 => DeviceType.PED2IS,
            PedDeviceVariant.Ped60001 => DeviceType.PED2Plus,
            PedDeviceVariant.Ped70001 => DeviceType.PED2PlusIS,
            _ => DeviceType.Unknown
        };

        /// <summary>
        /// Looks up the user by organisation and id and creates the row if it is missing. It then
        /// overwrites the name, the job title (taken from Role) and the active flag with the remote
        /// values.
        /// </summary>
        private async Task CreateOrUpdateWorker(UserProfile organisationDoseProfileDto, CancellationToken cancellationToken = default)

        {
            var dbContext = _doseVisionDbContextFactory.Create();

            var organisationId = organisationDoseProfileDto.Organisation.Id;
            var userId = organisationDoseProfileDto.Id;

            var entity = await dbContext.Users
                .Where(x => x.OrganisationId == organisationId)
                .Where(x => x.Id == userId)
                .FirstOrDefaultAsync(cancellationToken).ConfigureAwait(false);

            if (entity is null)
            {
                entity = new UserEntity()
                {
                    OrganisationId = organisationId,
                    Id = userId
                };
                dbContext.Users.Add(entity);
            }
            entity.DisplayName = organisationDoseProfileDto.DisplayName;
            entity.JobTitle = organisationDoseProfileDto.Role;
            entity.IsActive = organisationDoseProfileDto.IsActive;
            // The avatar copy sits in its own try, so a profile whose avatar cannot be read keeps
            // the existing avatar fields, or the defaults for a new row, while the rest still
            // saves.
            try
            {
                entity.AvatarBackgroundColour = organisationDoseProfileDto.Avatar.BackgroundColour;
                entity.AvatarBackgroundImage = organisationDoseProfileDto.Avatar.BackgroundImage;
            }
            catch
            {

            }
            // One save either inserts the new row or updates the tracked existing one.
            await dbContext.SaveChangesAsync(cancellationToken);
        }
    }
}
