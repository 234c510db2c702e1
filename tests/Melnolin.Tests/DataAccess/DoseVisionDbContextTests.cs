/*
 * Tests the EF Core model on SQLite. The first test checks migrations and seed data on a new file.
 * The rest use _db, whose CreateDbContext gives each step its own context, to check device
 * ordering and calibration, cascade deletion of dose records, JSON storage of settings presets,
 * the concurrency token and a rejected user. Each test writes in one context and reads in a fresh
 * one, so values come from the database rather than from the change tracker.
 */
using Melnolin.DoseVision2.DataAccessLayer;
using Melnolin.DoseVision2.DataAccessLayer.Entities;
using Melnolin.DoseVision2.Devices.Enums;
using Melnolin.DoseVision2.Devices.Models;
using Microsoft.EntityFrameworkCore;

namespace Melnolin.Tests.DataAccess;

public sealed class DoseVisionDbContextTests : IDisposable
{
    /// <summary>
    /// Disposed in Dispose after each test, because xUnit creates a new instance of the class for
    /// every test.
    /// </summary>
    private readonly InMemoryDoseVisionDbConnection _db = new();

    public void Dispose() => _db.Dispose();

    [Fact]
    public void Migrate_OnNewFile_CreatesTablesAndSeedsWithoutPendingChanges()
    {
        var dir = Directory.CreateTempSubdirectory();
        try
        {
            // With Pooling=False, no pooled connection keeps the file open, so the folder can be
            // deleted in finally.
            var options = new DbContextOptionsBuilder<DoseVisionDbContext>().UseSqlite($"Data Source={Path.Combine(dir.FullName, "dv.db")};Pooling=False").Options;
            using (var context = new DoseVisionDbContext(options))
            {
                context.Database.Migrate();
                // Every model change has a migration, and none is left pending after Migrate.
                Assert.False(context.Database.HasPendingModelChanges());
                Assert.Empty(context.Database.GetPendingMigrations());
            }

            using var reopened = new DoseVisionDbContext(options);
            // All data sets start empty, and only environments are seeded.
            Assert.Equal(0, reopened.Devices.Count() + reopened.DoseSessions.Count() + reopened.Users.Count() + reopened.ApiAuthentication.Count()
                            + reopened.PedDeviceSettingsStore.Count() + reopened.FeedbackReminderDueDateTimeEntities.Count());
            var environments = reopened.Environments.OrderBy(x => x.Name).ToList();
            Assert.Equal(new[] { "Custom", "Development", "Docker", "Production", "UAT" }, environments.Select(x => x.Name));
            Assert.Equal("Production", Assert.Single(environments, x => x.Active).Name);
            // After sorting by name, index 2 is Docker.
            Assert.Equal("https://localhost:2201/", environments[2].Url);
            var custom = environments[0];
            // Custom has a fixed id and no URL until one is set.
            Assert.Equal((Guid.Parse("6e64d346-8707-43b5-b415-0b7f741f6797"), null, "#E87D1D"), (custom.Id, custom.Url, custom.Colour));
        }
        finally
        {
            dir.Delete(true);
        }
    }

    [Fact]
    public void Devices_KeepOptionalCalibrationAndSortByInstant()
    {
        var calibration = new CalibrationInformationEntity { A = 1.5f, B = 2, U = 3, R = 4, DateOfCalibration = new DateTime(2024, 1, 2), NextCalibrationDueOn = new DateTime(2025, 1, 2) };
        using (var context = _db.CreateDbContext())
        {
            // Stored as integers, so SQLite can order by them (it cannot order DateTimeOffset text).
            context.Devices.Add(new DeviceEntity { SerialNumber = 2, Variant = PedDeviceVariant.PED2_PLUS, LastConnected = new DateTimeOffset(2024, 5, 2, 6, 0, 0, TimeSpan.FromHours(5)) });
            context.Devices.Add(new DeviceEntity { SerialNumber = 1, Variant = PedDeviceVariant.PED2_PLUS, CalibrationInformation = calibration, LastConnected = new DateTimeOffset(2024, 5, 1, 10, 0, 0, TimeSpan.FromHours(5)) });
            context.SaveChanges();
        }

        using var read = _db.CreateDbContext();
        // Ordered by instant, not by local time: 2024-05-02 06:00 +05 is 01:00 UTC on the 2nd and
        // 2024-05-01 10:00 +05 is 05:00 UTC on the 1st, so serial 1 comes first.
        var devices = read.Devices.OrderBy(x => x.LastConnected).ToList();
        Assert.Equal(new uint[] { 1, 2 }, devices.Select(x => x.SerialNumber));
        // The +05:00 offset reads back unchanged.
        Assert.Equal(TimeSpan.FromHours(5), devices[0].LastConnected.Offset);
        var loaded = devices[0].CalibrationInformation;
        Assert.Equal((1.5f, 2f, 3f, 4f, calibration.DateOfCalibration, calibration.NextCalibrationDueOn), (loaded.A, loaded.B, loaded.U, loaded.R, loaded.DateOfCalibration, loaded.NextCalibrationDueOn));
        // Calibration is optional, so a device saved without it loads with null.
        Assert.Null(devices[1].CalibrationInformation);
    }

    [Fact]
    public void DoseSession_DeletedWithItsRecords()
    {
        // Checks that 123456789.123 and the record decimals read back exactly.
        var session = new DoseSessionEntity { SerialNumber = 7, Variant = PedDeviceVariant.PED2_PLUS, AccumulatedDose = 123456789.123m, IsTask = true,
            Records = { new DoseRecordEntity { Timestamp = 1, Dose = 0.5m, DoseRate = 1.25m }, new DoseRecordEntity { Timestamp = 2, Dose = 1m, DoseRate = 2m } } };
        using (var context = _db.CreateDbContext())
        {
            context.DoseSessions.Add(session);
            context.SaveChanges();
        }

        using (var context = _db.CreateDbContext())
        {
            var loaded = context.DoseSessions.Include(x => x.Records).Single();
            Assert.Equal((123456789.123m, true, 2), (loaded.AccumulatedDose, loaded.IsTask, loaded.Records.Count));
            Assert.Equal(1.25m, loaded.Records.Single(x => x.Timestamp == 1).DoseRate);
        }

        using (var context = _db.CreateDbContext())
        {
            // The records are not loaded in this context, so their removal happens in the database
            // through the cascade.
            context.DoseSessions.Remove(context.DoseSessions.Single());
            context.SaveChanges();
        }

        using var after = _db.CreateDbContext();
        Assert.Empty(after.Set<DoseRecordEntity>());
    }

    [Fact]
    public void SettingsPreset_StoresDeviceSettingsAsJsonAndSavesEditsInside()
    {
        var settings = new DeviceSettings { AssetTag = "tag-1", VerboseDisplayUnits = true };
        using (var context = _db.CreateDbContext())
        {
            context.PedDeviceSettingsStore.Add(new PedDeviceSettingsStoreEntity { Name = "preset", Settings = settings });
            context.SaveChanges();
        }

        using (var context = _db.CreateDbContext())
        {
            var loaded = context.PedDeviceSettingsStore.Single();
            Assert.Equal(settings, loaded.Settings);
            // An edit inside the JSON-stored object is detected and saved by SaveChanges.
            loaded.Settings.AssetTag = "tag-2";
            context.SaveChanges();
        }

        using var after = _db.CreateDbContext();
        Assert.Equal("tag-2", after.PedDeviceSettingsStore.Single().Settings.AssetTag);
    }

    [Fact]
    public void OtherSets_KeepTheirRules()
    {
        using (var context = _db.CreateDbContext())
        {
            context.ApiAuthentication.Add(new ApiAuthenticationEntity { ApiUrl = "https://127.0.0.1/", Json = "{}" });
            context.SaveChanges();
        }

        using (var context = _db.CreateDbContext())
        {
            // ModifiedOn is a concurrency token: a save over a row changed meanwhile fails.
            using var other = _db.CreateDbContext();
            var stale = other.ApiAuthentication.Single();
            var current = context.ApiAuthentication.Single();
            Assert.Equal("{}", current.Json);
            // Both contexts loaded the same ModifiedOn. After this save changes it, the other
            // context's update no longer matches the original value and throws.
            current.ModifiedOn = DateTimeOffset.Now.AddMinutes(1);
            context.SaveChanges();
            stale.ModifiedOn = DateTimeOffset.Now.AddMinutes(2);
            Assert.Throws<DbUpdateConcurrencyException>(() => other.SaveChanges());

            // A user with a null DisplayName is rejected when it is saved, not when it is added.
            context.Users.Add(new UserEntity { Id = Guid.NewGuid(), DisplayName = null });
            Assert.Throws<DbUpdateException>(() => context.SaveChanges());
        }
    }
}
