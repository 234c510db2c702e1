/*
 * Stores and updates per-device records in the local database through Entity Framework Core. Each
 * public method gets a new context from the factory, looks up devices by serial number (most also
 * match the variant), changes or inserts the entity and saves it. A single-slot semaphore
 * serialises most of these read-then-write sequences within one repository instance, so two
 * callers cannot both insert the same unknown device. The deregistration path instead wraps its
 * change in a database transaction and does not take the semaphore. Worker, organisation,
 * calibration and last-connected data are written only to this store.
 */
using Microsoft.EntityFrameworkCore;
using Melnolin.DoseVision2.DataAccessLayer;
using Melnolin.DoseVision2.DataAccessLayer.Entities;
using Melnolin.DoseVision2.Devices;
using Melnolin.DoseVision2.Devices.Enums;

namespace Melnolin.DoseVision2.Application.Services
{
    public class DeviceRepository : IDeviceRepository
    {
        private readonly IDoseVisionDbContextFactory _dbFactory;

        /// <summary>
        /// With an initial count of one, this acts as a mutex shared by every method below that
        /// waits on it. It belongs to the instance, so separate repository instances do not exclude
        /// each other.
        /// </summary>
        private readonly SemaphoreSlim _semaphoreSlim = new SemaphoreSlim(1);

        public DeviceRepository(IDoseVisionDbContextFactory factory) => _dbFactory = factory;

        /// <summary>
        /// Clear out the device registration from the database so the device can be removed.
        /// </summary>
        /// <param name="serialNumber">Serial Number of the device.</param>
        /// <param name="variant">Variant of the device</param>
        public async Task<bool> RemoveDeviceRegistrationAsync(uint serialNumber, PedDeviceVariant variant, CancellationToken cancellationToken = default)
        {
            var dbContext = _dbFactory.Create();

            // The deregistration and its save run in one transaction. Any exception rolls it back
            // and is turned into a false result rather than thrown, so callers must check the
            // return value.
            await using (var tran = await dbContext.Database.BeginTransactionAsync(cancellationToken))
            {
                try
                {
                    await DeRegisterDeviceAsync(dbContext, serialNumber, variant, cancellationToken);

                    // DeRegisterDeviceAsync only changes the tracked entity and this save writes
                    // it. If no device matched, nothing is written and the method still returns
                    // true.
                    await dbContext.SaveChangesAsync(cancellationToken);

                    await tran.CommitAsync(cancellationToken);

                    return true;
                }
                catch
                {
                    await tran.RollbackAsync(cancellationToken);

                    return false;
                }
            }
        }


        /// <summary>
        /// The device record is inserted with only its serial number and variant set, and only when
        /// that pair is not stored yet.
        /// </summary>
        public async Task Store(PedDevice pedDevice, CancellationToken cancellationToken = default)
        {
            await using var dbContext = _dbFactory.Create();

            await AddDevice(pedDevice, dbContext, cancellationToken).ConfigureAwait(false);
        }

        public async Task AssignWorkerAsync(uint deviceSerialNumber, Guid workerId, string displayName, CancellationToken cancellationToken = default)
        {
            await SetWorkerAsync(deviceSerialNumber, workerId, displayName, cancellationToken).ConfigureAwait(false);
        }

        public async Task UnassignWorkerAsync(uint deviceSerialNumber, CancellationToken cancellationToken = default)
        {
            // Guid.Empty clears the user on the matched devices, and the null name keeps
            // SetWorkerAsync from adding a user row.
            await SetWorkerAsync(deviceSerialNumber, Guid.Empty, null, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Sets the user of every stored device with this serial number; a worker not yet in the local
        /// user table is added with the given name under the device's organisation, so it can be looked up.
        /// </summary>
        private async Task SetWorkerAsync(uint deviceSerialNumber, Guid workerId, string? displayName, CancellationToken cancellationToken)
        {
            // Waiting for the slot cannot be cancelled; the token applies only to the query and
            // save that follow.
            await _semaphoreSlim.WaitAsync(CancellationToken.None).ConfigureAwait(false);
            try
            {
                await using var dbContext = _dbFactory.Create();
                // This matches on serial number alone, so every variant with that serial gets the
                // same worker.
                var deviceEntities = await dbContext.Devices.Where(x => x.SerialNumber == deviceSerialNumber).ToListAsync(cancellationToken).ConfigureAwait(false);
                deviceEntities.ForEach(x => x.SetUserId(workerId));

                // A user row is added only when a name was given, at least one device matched and
                // no user with that id exists yet. Its organisation is taken from the first
                // matched device.
                if (displayName is not null && deviceEntities.Count > 0 && !await dbContext.Users.AnyAsync(x => x.Id == workerId, cancellationToken).ConfigureAwait(false))
                {
                    dbContext.Users.Add(new UserEntity { OrganisationId = deviceEntities[0].OrganisationId, Id = workerId, DisplayName = displayName, IsActive = true });
                }

                await dbContext.SaveChangesAsync(cancellationToken).ConfigureAwait(false);
            }
            finally
            {
                _semaphoreSlim.Release();
            }
        }

        /// <summary>
        /// This is a read-only existence check for the serial number and variant pair that does not
        /// take the semaphore and does not track the entities.
        /// </summary>
        public Task<bool> IsKnowDevice(uint serialNumber, PedDeviceVariant variant, CancellationToken cancellationToken = default)
        {
            var dbContext = _dbFactory.Create();

            return dbContext.Devices
                .AsNoTracking()
                .AnyAsync(x => x.SerialNumber == serialNumber && x.Variant == variant, cancellationToken);
        }

        public async Task AddOrUpdateCalibrationInformation(uint serialNumber, PedDeviceVariant variant, CalibrationInformation calibrationInformation, CancellationToken cancellationToken = default)
        {
            var dbContext = _dbFactory.Create();

            try
            {
                await _semaphoreSlim.WaitAsync(CancellationToken.None).ConfigureAwait(false);

                // Cancellation is checked only after the slot is held. Returning here still runs
                // the finally block, which releases the slot.
                if (cancellationToken.IsCancellationRequested)
                {
                    return;
                }

                var deviceEntity = await dbContext.Devices.Where(x => x.SerialNumber == serialNumber).Where(x => x.Variant == variant)
                    .FirstOrDefaultAsync(cancellationToken).ConfigureAwait(false);

                // The incoming dates are second counts from a fixed UTC epoch written in the code.
                // For example, 86400 becomes one day after that epoch.
                var information = new CalibrationInformationEntity()
                {
                    A = calibrationInformation.A,
                    B = calibrationInformation.B,
                    U = calibrationInformation.U,
                    R = calibrationInformation.R,
                    DateOfCalibration = new DateTime(2020, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(calibrationInformation.DateOfCalibration),
                    NextCalibrationDueOn = new DateTime(2020, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(calibrationInformation.NextCalibrationDueOn)
                };

                // An unknown serial number and variant pair is created here with an empty
                // organisation and every timestamp set to now, so calibration data can arrive
                // before the device is otherwise registered.
                if (deviceEntity == null)
                {
                    deviceEntity = new DeviceEntity()
                    {
                        SerialNumber = serialNumber,
                        Variant = variant,
                        FirstConnected = DateTimeOffset.Now,
                        OrganisationId = Guid.Empty,
                        OrganisationIdLastChanged = DateTimeOffset.Now,
                        OrganisationIdLastSynchronised = DateTimeOffset.Now,
                        CalibrationInformation = information,
                        CalibrationInformationLastChanged = DateTimeOffset.Now,
                        CalibrationInformationLastSynchronised = DateTimeOffset.Now,
                    };

                    deviceEntity.SetUserId(Guid.Empty, true);

                    dbContext.Devices.Add(deviceEntity);
                }

                // A device created just above already holds this object, so this assignment takes
                // effect only for devices that were already stored.
                if (deviceEntity.CalibrationInformation != information)
                {
                    deviceEntity.CalibrationInformation = information;
                }

                // The change timestamp is refreshed on every call, even when the calibration
                // values are unchanged.
                deviceEntity.CalibrationInformationLastChanged = DateTimeOffset.Now;

                await dbContext.SaveChangesAsync(cancellationToken).ConfigureAwait(false);
            }
            finally
            {
                _semaphoreSlim.Release();
            }

        }

        /// <summary>
        /// This follows the same lock, check, find-or-create and save steps as the calibration
        /// update, but a new device gets no calibration data.
        /// </summary>
        public async Task AddOrUpdateLastConnectedDate(uint serialNumber, PedDeviceVariant variant, CancellationToken cancellationToken = default)
        {
            var dbContext = _dbFactory.Create();

            try
            {
                await _semaphoreSlim.WaitAsync(CancellationToken.None).ConfigureAwait(false);

                if (cancellationToken.IsCancellationRequested)
                {
                    return;
                }

                var deviceEntity = await dbContext.Devices.Where(x => x.SerialNumber == serialNumber).Where(x => x.Variant == variant)
                    .FirstOrDefaultAsync(cancellationToken).ConfigureAwait(false);

                if (deviceEntity == null)
                {
                    deviceEntity = new DeviceEntity()
                    {
                        SerialNumber = serialNumber,
                        Variant = variant,
                        FirstConnected = DateTimeOffset.Now,
                        OrganisationId = Guid.Empty,
                        OrganisationIdLastChanged = DateTimeOffset.Now,
                        OrganisationIdLastSynchronised = DateTimeOffset.Now,
                    };

                    deviceEntity.SetUserId(Guid.Empty, true);

                    dbContext.Devices.Add(deviceEntity);
                }

                // This is set for both new and existing devices; the creation branch above leaves
                // it unset.
                deviceEntity.LastConnected = DateTimeOffset.Now;

                await dbContext.SaveChangesAsync(cancellationToken).ConfigureAwait(false);
            }
            finally
            {
                _semaphoreSlim.Release();
            }

        }

        /// <summary>
        /// An unknown serial number and variant pair is ignored without an error, so nothing is
        /// created here.
        /// </summary>
        public async Task TryUpdateUserId(uint serialNumber, PedDeviceVariant variant, Guid userId, CancellationToken cancellationToken = default)
        {
            try
            {
                await _semaphoreSlim.WaitAsync(CancellationToken.None).ConfigureAwait(false);

                var dbContext = _dbFactory.Create();

                if (cancellationToken.IsCancellationRequested)
                {
                    return;
                }

                var deviceEntity = await dbContext.Devices.Where(x => x.SerialNumber == serialNumber).Where(x => x.Variant == variant).FirstOrDefaultAsync(cancellationToken).ConfigureAwait(false);

                if (deviceEntity == null)
                {
                    return;
                }

                deviceEntity.SetUserId(userId, false);

                await dbContext.SaveChangesAsync(cancellationToken).ConfigureAwait(false);
            }
            finally
            {
                _semaphoreSlim.Release();
            }
        }

        private async Task AddDevice(PedDevice device, DoseVisionDbContext dbContext, CancellationToken cancellationToken = default)
        {
            // Unlike the other waits, this one honours the token. A cancelled wait throws before
            // the try block, so no release happens without a matching acquire.
            await _semaphoreSlim.WaitAsync(cancellationToken);

            try
            {
                // The existence check runs under the semaphore so that two Store calls cannot both
                // insert the same pair.
                if (dbContext.Devices.Any(x => x.SerialNumber == device.SerialNumber && x.Variant == device.Variant))
                {
                    return;
                }

                var deviceEntity = new DeviceEntity()
                {
                    SerialNumber = device.SerialNumber,
                    Variant = device.Variant
                };

                await dbContext.Devices.AddAsync(deviceEntity, cancellationToken);
                await dbContext.SaveChangesAsync(cancellationToken);
            }
            finally
            {
                _semaphoreSlim.Release();
            }

        }

        /// <summary>
        /// Clears the organisation of the stored device in the given context; the caller saves. The next cloud sync
        /// deregisters it there.
        /// </summary>
        private async Task DeRegisterDeviceAsync(DoseVisionDbContext dbContext, uint serialNumber, PedDeviceVariant variant, CancellationToken cancellationToken = default)
        {
            var deviceEntity = await dbContext.Devices.Where(x => x.SerialNumber == serialNumber).Where(x => x.Variant == variant).FirstOrDefaultAsync(cancellationToken).ConfigureAwait(false);

            // If no device matches, nothing is changed and the caller's save writes nothing.
            deviceEntity?.SetOrganisationId(Guid.Empty);
        }

        /// <summary>
        /// Stores the organisation a device was registered to; an unknown serial number and variant pair is ignored.
        /// The next cloud sync registers it there.
        /// </summary>
        public async Task SetOrganisationIdAsync(uint serialNumber, PedDeviceVariant variant, Guid organisationId, CancellationToken cancellationToken = default)
        {
            await _semaphoreSlim.WaitAsync(CancellationToken.None).ConfigureAwait(false);
            try
            {
                await using var dbContext = _dbFactory.Create();
                var deviceEntity = await dbContext.Devices.Where(x => x.SerialNumber == serialNumber).Where(x => x.Variant == variant).FirstOrDefaultAsync(cancellationToken).ConfigureAwait(false);

                // The save runs only when a device was found and SetOrganisationId returns true,
                // so a call with the current organisation writes nothing.
                if (deviceEntity?.SetOrganisationId(organisationId) == true)
                {
                    await dbContext.SaveChangesAsync(cancellationToken).ConfigureAwait(false);
                }
            }
            finally
            {
                _semaphoreSlim.Release();
            }
        }
    }
}
