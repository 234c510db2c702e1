/*
 * Stores, lists, updates and deletes saved device-setting records in the PedDeviceSettingsStore
 * set, mapping them to and from ExportedDeviceSettings. Each write method gets a context from the
 * factory, opens a transaction, and calls a private static helper that changes the records and
 * saves. The write method then saves again and commits. Any exception rolls the transaction back,
 * is logged, and becomes a false result. The read method streams records through an async
 * enumerable whose context stays open for the whole enumeration.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Melnolin.DoseVision2.Application.Models;
using Melnolin.DoseVision2.DataAccessLayer;
using Melnolin.DoseVision2.DataAccessLayer.Entities;

namespace Melnolin.DoseVision2.Application.Services
{
    /// <summary>
    ///     Singleton service class for reading and storing device settings, dealing with transactions and concurrency.
    /// </summary>
    [ExcludeFromCodeCoverage(Justification = "This file is just talking to the database, there is no buisness logic involved.")]
    public class ExportedDeviceSettingsService : IExportedDeviceSettingsService
    {
        /// <summary>
        /// Each public method asks this factory for a context and disposes it when done, so no
        /// context is held between calls.
        /// </summary>
        private readonly IDoseVisionDbContextFactory _dbContextFactory;
        private readonly ILogger<ExportedDeviceSettingsService> _logger;


        /// <summary>
        ///     Constructs the dependencies for this class and the class itself.
        /// </summary>
        public ExportedDeviceSettingsService(IDoseVisionDbContextFactory dbContextFactory, ILogger<ExportedDeviceSettingsService> logger)
        {
            _dbContextFactory = dbContextFactory;
            _logger = logger;
        }

        /// <inheritdoc />
        public async Task<bool> CreateExportedDeviceSettingsAsync(ExportedDeviceSettings settings)
        {
            bool success;

            await using (var dbContext = _dbContextFactory.Create())
            {
                // The transaction is opened before the helper runs, so the helper's own save and
                // the save below are committed together or rolled back together.
                await using var transaction = await dbContext.Database.BeginTransactionAsync();
                try
                {
                    // Update the relevant DB records using the DbContext
                    await StoreExportedDeviceSettings(settings, dbContext);
                    // The helper has already saved, so this save normally finds nothing left to
                    // write.
                    await dbContext.SaveChangesAsync();
                    await transaction.CommitAsync();

                    success = true;
                }
                catch (Exception ex)
                {
                    // On exception, rollback Db transaction and log an error
                    await transaction.RollbackAsync();
                    // The exception is not rethrown; callers see only the false result.
                    _logger.LogError(ex, "Unable to export device settings");
                    success = false;
                }
            }

            return success;
        }

        /// <inheritdoc />
        public async IAsyncEnumerable<ExportedDeviceSettings> GetExportedDeviceSettingsAsync()
        {
            // The context is disposed only when the caller finishes or stops the enumeration, so
            // it stays open while the caller handles each item.
            await using (var dbContext = _dbContextFactory.Create())
            {
                // The DbSet is enumerated synchronously; the query runs when the loop starts and
                // rows are read one at a time as the caller asks for them.
                foreach (var storedSettings in dbContext.PedDeviceSettingsStore)
                {
                    // Id, name, description and the settings value are copied straight from the
                    // entity with no conversion.
                    yield return new ExportedDeviceSettings(storedSettings.Id, storedSettings.Name, storedSettings.Description, storedSettings.Settings);
                }
            }
        }

        /// <inheritdoc />
        public async Task<bool> UpdateExportedDeviceSettingsAsync(ExportedDeviceSettings settings)
        {
            bool success;

            await using (var dbContext = _dbContextFactory.Create())
            {
                await using var transaction = await dbContext.Database.BeginTransactionAsync();
                try
                {
                    // Update the relevant DB records using the DbContext
                    await UpdateStoredExportedDeviceSettingsAsync(settings, dbContext);
                    await dbContext.SaveChangesAsync();
                    await transaction.CommitAsync();
                    success = true;
                }
                catch (Exception ex)
                {
                    // On exception, rollback Db transaction and log an error
                    await transaction.RollbackAsync();
                    _logger.LogError(ex, "Unable to update exported device settings");
                    success = false;
                }
            }

            return success;
        }

        /// <inheritdoc />
        public async Task<bool> DeleteExportedDeviceSettingsAsync(ExportedDeviceSettings settings)
        {
            bool success;

            await using (var dbContext = _dbContextFactory.Create())
            {
                await using var transaction = await dbContext.Database.BeginTransactionAsync();
                try
                {
                    // Update the relevant DB records using the DbContext
                    await DeleteStoredExportedDeviceSettingsAsync(settings, dbContext);
                    await dbContext.SaveChangesAsync();
                    await transaction.CommitAsync();
                    success = true;
                }
                catch (Exception ex)
                {
                    // On exception, rollback Db transaction and log an error
                    await transaction.RollbackAsync();
                    _logger.LogError(ex, "Unable to delete exported device settings");
                    success = false;
                }
            }

            return success;
        }

        /// <summary>
        /// Builds a new entity carrying the caller's Id rather than a generated one. Errors from
        /// adding or saving propagate to the calling method, which rolls back and returns false.
        /// </summary>
        private static async Task StoreExportedDeviceSettings(ExportedDeviceSettings settings, DoseVisionDbContext dbContext)
        {
            var record = new PedDeviceSettingsStoreEntity
            {
                Id = settings.Id,
                Name = settings.Name,
                Description = settings.Description,
                Settings = settings.Settings,
            };

            await dbContext.AddAsync(record);
            await dbContext.SaveChangesAsync();
        }

        private static async Task UpdateStoredExportedDeviceSettingsAsync(ExportedDeviceSettings settings, DoseVisionDbContext dbContext)
        {
            // First throws InvalidOperationException when no record has this Id, so an unknown Id
            // ends in a rollback and a false result.
            var record = dbContext.PedDeviceSettingsStore.First(x => x.Id == settings.Id);

            record.Name = settings.Name;
            record.Description = settings.Description;
            record.Settings = settings.Settings;

            // The record is already tracked from the query above, and Update marks it as modified
            // so its properties are written on save.
            dbContext.Update(record);

            await dbContext.SaveChangesAsync();
        }

        private static async Task DeleteStoredExportedDeviceSettingsAsync(ExportedDeviceSettings settings, DoseVisionDbContext dbContext)
        {
            // As with update, a missing Id throws here and the caller returns false; nothing is
            // removed.
            var record = dbContext.PedDeviceSettingsStore.First(x => x.Id == settings.Id);
            dbContext.PedDeviceSettingsStore.Remove(record);

            await dbContext.SaveChangesAsync();
        }
    }
}
