using Melnolin.DoseVision2.Application.OpenApi;
using Melnolin.DoseVision2.Application.Services;
using Melnolin.DoseVision2.DataAccessLayer;
using Melnolin.DoseVision2.DataAccessLayer.Entities;
using Melnolin.DoseVision2.Devices;
using Melnolin.DoseVision2.Devices.Enums;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;

namespace Melnolin.Tests.Application.Cloud;

public sealed class CloudSyncTests
{
    private const uint Serial = 1234;
    private const PedDeviceVariant Variant = PedDeviceVariant.Ped6001;

    /// <summary>A member with ManageOrganisation syncs everything; one without permissions is refused calibration and device users.</summary>
    [Theory]
    [InlineData(new[] { 1 })]
    [InlineData(new int[0])]
    public async Task SyncNeedsAnActiveSubscriptionThenSendsTheLocalRegister(int[] permissions)
    {
        await using var cloud = await CloudStandIn.Start();
        await cloud.AddUser("ann", false, permissions);
        var bob = await cloud.AddUser("bob", false);
        var services = await cloud.StartApplication();
        var userManager = services.GetRequiredService<IDoseVisionUserManager>();
        // WaitAsync bounds the browser sign-in by the 60-second Timeout, so a stuck sign-in fails
        // the test instead of hanging it.
        await userManager.SignIn().WaitAsync(CloudStandIn.Timeout);
        var sync = services.GetRequiredService<ICloudSyncService>();
        var factory = services.GetRequiredService<IDoseVisionDbContextFactory>();

        // The store's subscription status starts at 0. So this first pass can only report status
        // 0, and every call under sync is answered 403.
        Assert.Contains(await CloudStandIn.Sync(sync), x => x.EndsWith("License status: 0"));

        // The local register: a calibrated device registered to the organisation, given to Bob, with one dose session.
        var repository = services.GetRequiredService<IDeviceRepository>();
        await repository.AddOrUpdateCalibrationInformation(Serial, Variant, new CalibrationInformation { A = 1.5f, B = 2, U = 3, R = 4, DateOfCalibration = 86400, NextCalibrationDueOn = 2 * 86400 });
        await repository.SetOrganisationIdAsync(Serial, Variant, userManager.CurrentUser.Organisation.Id);
        await repository.TryUpdateUserId(Serial, Variant, bob);
        await using (var dbContext = factory.Create())
        {
            // The session's own totals (1250 and 300) differ from its last record (12.5 and 3).
            // The asserts below expect the data block to carry the record values, with Data
            // holding both records as a two-element array.
            dbContext.DoseSessions.Add(new DoseSessionEntity
            {
                Id = Guid.NewGuid(), SerialNumber = Serial, Variant = Variant, AccumulatedDose = 1250, PeakDoseRate = 300, UserId = bob,
                StartTimestamp = 1000, EndTimestamp = 1060, LogEventDataFilePath = "",
                Records = { new DoseRecordEntity { Timestamp = 1000, Dose = 1, DoseRate = 2 }, new DoseRecordEntity { Timestamp = 1060, Dose = 12.5m, DoseRate = 3 } }
            });
            await dbContext.SaveChangesAsync();
        }

        await cloud.SetSubscription(1);
        var messages = await CloudStandIn.Sync(sync);

        var state = await cloud.State();
        await using var after = factory.Create();
        Assert.Equal(2, await after.Users.CountAsync());
        var device = state.GetProperty("Devices").EnumerateArray().Single();
        Assert.Equal("0001234", device.GetProperty("SerialNumber").GetString());
        Assert.Equal(device.GetProperty("Id").GetGuid(), (await after.Devices.SingleAsync()).CloudStorageId);
        var allowed = permissions.Length > 0;
        // An unset UserId is serialised as JSON null, whose ToString is empty. An empty string is
        // therefore compared as null.
        Assert.Equal(allowed ? bob.ToString() : null, device.GetProperty("UserId").ToString() is { Length: > 0 } user ? user : null);
        Assert.Equal(allowed, device.GetProperty("Calibration").ValueKind == System.Text.Json.JsonValueKind.Object);
        // Without permissions, the device's user and calibration never reach the store, and the
        // log says why.
        Assert.Equal(!allowed, messages.Any(x => x.Contains("Current user cannot update device user registry")));
        var dataBlock = state.GetProperty("DataBlocks").EnumerateArray().Single();
        Assert.Equal((12.5, 3.0), (dataBlock.GetProperty("AccumulatedDose").GetDouble(), dataBlock.GetProperty("PeakDoseRate").GetDouble()));
        Assert.Equal(2, System.Text.Json.JsonDocument.Parse(dataBlock.GetProperty("Data").GetString()!).RootElement.GetArrayLength());
        var doseSession = await after.DoseSessions.SingleAsync();
        Assert.True(doseSession.RawDataUploaded);
        Assert.Equal(dataBlock.GetProperty("Id").GetGuid(), doseSession.CloudStorageId);

        // De-registered locally: the next sync deregisters it in the cloud.
        Assert.True(await repository.RemoveDeviceRegistrationAsync(Serial, Variant));
        await CloudStandIn.Sync(sync);
        Assert.Empty((await cloud.State()).GetProperty("Devices").EnumerateArray());
        await using var deregistered = factory.Create();
        Assert.Null((await deregistered.Devices.SingleAsync()).CloudStorageId);
    }

    [Fact]
    public async Task SyncStopsWhenTheSessionCannotBeRefreshed()
    {
        await using var cloud = await CloudStandIn.Start();
        await cloud.AddUser("ann", false);
        var services = await cloud.StartApplication();
        await services.GetRequiredService<IDoseVisionUserManager>().SignIn().WaitAsync(CloudStandIn.Timeout);
        var sync = services.GetRequiredService<ICloudSyncService>();
        await cloud.Server.StopAsync();

        var messages = await CloudStandIn.Sync(sync);

        // The refresh gives no user: the sync ends through its own catch before any step.
        Assert.Contains(messages, x => x.Contains("Error!"));
        // No "Sync users" line means no step ran. Sync still returns, because the log starts with
        // "Sync started" and ends with "sync finished..".
        Assert.DoesNotContain(messages, x => x.EndsWith("Sync users"));
    }
}
