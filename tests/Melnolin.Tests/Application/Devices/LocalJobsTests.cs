/*
 * Tests application services that work only on local data: settings presets, the device register,
 * user settings, the feedback reminder and the unlock response code. The first four tests use an
 * AppFixture for its database and settings file, and the unlock test builds the generator on its
 * own. Each test writes through a service and reads back through the same service, a fresh
 * instance or a direct DbContext, so persistence is checked rather than in-memory state.
 */
using Melnolin.DoseVision2.Application;
using Melnolin.DoseVision2.Application.Feedback;
using Melnolin.DoseVision2.Application.Models;
using Melnolin.DoseVision2.Application.Notifications;
using Melnolin.DoseVision2.Application.Services;
using Melnolin.DoseVision2.Application.Settings;
using Melnolin.DoseVision2.Application.Storage;
using Melnolin.DoseVision2.Application.Workers.Services;
using Melnolin.DoseVision2.DataAccessLayer;
using Melnolin.DoseVision2.Devices;
using Melnolin.DoseVision2.Devices.Enums;
using Melnolin.DoseVision2.Devices.Models;
using Microsoft.EntityFrameworkCore;

namespace Melnolin.Tests.Application;

/// <summary>The jobs on the app's own data: its SQLite file and settings file in a temp folder.</summary>
public sealed class LocalJobsTests
{
    [Fact]
    public async Task SettingsPresetsAreCreatedListedUpdatedAndDeleted()
    {
        await using var app = new AppFixture();
        var presets = app.Get<IExportedDeviceSettingsService>();
        var preset = new ExportedDeviceSettings("Site A", "alarms for site A", new DeviceSettings { DoseUnitBase = DoseUnitBase.ROENTGEN });

        Assert.True(await presets.CreateExportedDeviceSettingsAsync(preset));
        Assert.Equal(preset, Assert.Single(await presets.GetExportedDeviceSettingsAsync().ToListAsync()));
        // Edits both a top-level field and a nested alarm dose, so the update must save the whole
        // settings object.
        preset.Name = "Site B";
        preset.Settings.DoseAlarms.AlarmLevel1.Dose = 2000u;
        Assert.True(await presets.UpdateExportedDeviceSettingsAsync(preset));
        // Still a single preset, so the update replaced the preset rather than adding one.
        Assert.Equal(preset, Assert.Single(await presets.GetExportedDeviceSettingsAsync().ToListAsync()));
        Assert.True(await presets.DeleteExportedDeviceSettingsAsync(preset));
        Assert.Empty(await presets.GetExportedDeviceSettingsAsync().ToListAsync());
    }

    [Fact]
    public async Task DeviceRegisterKeepsDevicesAndTheWorkerAssignedToThem()
    {
        await using var app = new AppFixture();
        var repository = app.Get<IDeviceRepository>();
        var device = app.Get<IDeviceFactory>().Create(PedDeviceVariant.PED2, 2400777, new(2, 1, 0));
        var worker = Guid.NewGuid();
        async Task<Guid> DeviceUserId()
        {
            await using var db = app.Get<IDoseVisionDbContextFactory>().Create();
            return (await db.Devices.SingleAsync(x => x.SerialNumber == 2400777)).UserId;
        }

        await repository.Store(device);
        // Storing the same device twice leaves one row. The SingleAsync lookup below would throw
        // otherwise.
        await repository.Store(device);
        Assert.True(await repository.IsKnowDevice(2400777, PedDeviceVariant.PED2));
        // A device is known only by the pair of serial number and variant.
        Assert.False(await repository.IsKnowDevice(2400777, PedDeviceVariant.PED2_PLUS));

        // Assigning a worker sets the device row's UserId and also makes the worker findable by id
        // with the given display name.
        await repository.AssignWorkerAsync(2400777, worker, "Ann Smith");
        Assert.Equal(worker, await DeviceUserId());
        Assert.Equal("Ann Smith", (await app.Get<IWorkerService>().GetWorkerById(worker)).DisplayName);
        await repository.UnassignWorkerAsync(2400777);
        Assert.Equal(Guid.Empty, await DeviceUserId());
        // An unknown worker id gives null.
        Assert.Null(await app.Get<IWorkerService>().GetWorkerById(Guid.NewGuid()));
    }

    [Fact]
    public async Task UserSettingsAreSavedLoadedAndReset()
    {
        await using var app = new AppFixture();
        var settings = app.Get<IApplicationSettingsService>();
        await settings.LoadSettingsAsync();
        settings.UserSettings.DoseUnitBase = DoseUnitBase.ROENTGEN;
        settings.UserSettings.AgreedToTermsAndConditions = true;
        await settings.SaveSettingAsync();

        // A new service over the same file storage shows that the values reached the file and were
        // not only held in memory.
        var reloaded = new ApplicationSettingsService(app.Get<IDoseVisionFileStorageService>());
        await reloaded.LoadSettingsAsync();
        Assert.Equal((DoseUnitBase.ROENTGEN, true), (reloaded.UserSettings.DoseUnitBase, reloaded.UserSettings.AgreedToTermsAndConditions));
        await reloaded.ResetSettingsAsync();
        // Reset restores the defaults, and in them the terms are not agreed.
        Assert.False(reloaded.UserSettings.AgreedToTermsAndConditions);
    }

    [Fact]
    public async Task FeedbackReminderShowsOncePerDueDateEvery90Days()
    {
        await using var app = new AppFixture();
        var reminder = app.Get<IFeedbackReminderService>();
        async Task<DateTime> Due(DateTime? set = null)
        {
            await using var db = app.Get<IDoseVisionDbContextFactory>().Create();
            // Reads the single reminder row, optionally overwrites its due date, saves, and
            // returns the date.
            var entity = await db.FeedbackReminderDueDateTimeEntities.SingleAsync();
            entity.ReminderDueDateTime = set ?? entity.ReminderDueDateTime;
            await db.SaveChangesAsync();
            return entity.ReminderDueDateTime;
        }

        // The first check sets the due date 90 days ahead and shows nothing.
        await reminder.RunFeedbackReminderCheckAsync();
        Assert.Empty(app.Notifications);
        Assert.Equal(DateTime.Today.AddDays(90), await Due());

        // With the due date moved to yesterday, the next check shows one prompt and moves the date
        // to 90 days from today. The second check therefore shows nothing more.
        await Due(DateTime.Today.AddDays(-1));
        await reminder.RunFeedbackReminderCheckAsync();
        await reminder.RunFeedbackReminderCheckAsync();
        Assert.Equal(new[] { NotificationId.FeedbackPrompt }, app.Notifications);
        Assert.Equal(DateTime.Today.AddDays(90), await Due());
    }

    [Fact]
    public void UnlockResponseCodeIsAFunctionOfTheCallersSecretAndTheChallenge()
    {
        // The same text, given as a string or as UTF-8 bytes, gives the same code for the same
        // challenge.
        var code = new OneTimeDeviceUnlockResponseCodeGenerator("secret one").GenerateResponseCode(123456);
        Assert.Equal(code, new OneTimeDeviceUnlockResponseCodeGenerator("secret one"u8.ToArray()).GenerateResponseCode(123456));
        // Codes fit in eight decimal digits.
        Assert.InRange(code, 0u, 99_999_999u);
        // Changing only the secret, or only the challenge by one, changes the code.
        Assert.NotEqual(code, new OneTimeDeviceUnlockResponseCodeGenerator("secret two").GenerateResponseCode(123456));
        Assert.NotEqual(code, new OneTimeDeviceUnlockResponseCodeGenerator("secret one").GenerateResponseCode(123457));
    }
}
