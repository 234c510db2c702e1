/*
 * Tests the jobs on a connected PED through AppFixture. Each test awaits StartAsync to get the
 * device after its connect steps. It then drives an application service and checks the device
 * list, database rows, simulator state, telemetry events or the exported file. A device is
 * unplugged by deleting or moving the host end of the pty, or by silencing the simulator, and the
 * removal is observed through DeviceRemoved.
 */
using Melnolin.DoseVision2.Application.Devices.Services;
using Melnolin.DoseVision2.Application.Devices;
using Melnolin.DoseVision2.Application.Models;
using Melnolin.DoseVision2.Application.OpenApi;
using Melnolin.DoseVision2.Application.Services;
using Melnolin.DoseVision2.Application.Services.Authentication;
using Melnolin.DoseVision2.Application.Settings;
using Melnolin.DoseVision2.DataAccessLayer;
using Melnolin.DoseVision2.Devices;
using Melnolin.DoseVision2.Devices.Enums;
using Melnolin.DoseVision2.Devices.EventLogs;
using Melnolin.DoseVision2.Devices.Models;
using Melnolin.DoseVision2.Devices.Protocol.Enums;
using Melnolin.Examples;
using Melnolin.Stubs.Telemetry;
using Microsoft.EntityFrameworkCore;

namespace Melnolin.Tests.Application;

/// <summary>The jobs on a connected PED: the simulator over a pty, the app's SQLite file in a temp folder.</summary>
public sealed class DeviceJobsTests
{
    /// <summary>
    /// Subscribes before unplugging so that a removal raised during or right after unplug is not
    /// missed. Returns the first removal's args, or throws a TimeoutException after ten seconds.
    /// RunContinuationsAsynchronously keeps the awaiting test from resuming inside the event
    /// handler, and TrySetResult ignores any later removals.
    /// </summary>
    private static async Task<PedDeviceEventArgs> Removed(IDeviceService deviceService, Action unplug)
    {
        var removed = new TaskCompletionSource<PedDeviceEventArgs>(TaskCreationOptions.RunContinuationsAsynchronously);
        deviceService.DeviceRemoved += (_, e) => removed.TrySetResult(e);
        unplug();
        return await removed.Task.WaitAsync(TimeSpan.FromSeconds(10));
    }

    [Fact]
    public async Task DeviceListShowsThePedSelectsItLoadsItsDataBlocksAndDropsItWhenUnplugged()
    {
        await using var app = new AppFixture();
        var device = await app.StartAsync();
        var deviceService = app.Get<IDeviceService>();
        await ApplicationExample.RefreshDeviceList(deviceService);
        // The simulator's serial number and the PED2_PLUS variant identify the connected device.
        Assert.Equal((app.Simulator.SerialNumber, PedDeviceVariant.PED2_PLUS), (device.SerialNumber, device.Variant));
        Assert.Same(device, Assert.Single(deviceService.List));
        await using (var db = app.Get<IDoseVisionDbContextFactory>().Create())
        {
            // The connect steps keep the device in the local register with its calibration.
            var registered = await db.Devices.Include(x => x.CalibrationInformation).SingleAsync();
            // The register's calibration A value and due date must match what the connect steps
            // read.
            Assert.Equal((0.5f, app.Simulator.CalibrationDue), (registered.CalibrationInformation!.A, registered.CalibrationInformation.NextCalibrationDueOn));
        }

        // Selecting the device loads its data blocks, and the simulator's log yields two of them.
        Assert.Equal(2, (await ApplicationExample.SelectDevice(app.Services, device.SerialNumber)).Count);
        Assert.Same(device, deviceService.SelectedItem);

        // Deleting the host end of the pty unplugs the device, and the removed device is the same
        // instance that was listed.
        Assert.Same(device, (await Removed(deviceService, () => File.Delete(app.Pty.HostPort))).Device);
        await ApplicationExample.RefreshDeviceList(deviceService);
        // After the removal a refresh lists nothing, so the list follows the port.
        Assert.Empty(deviceService.List);
    }

    [Fact]
    public async Task ASilentDeviceIsRemoved()
    {
        await using var app = new AppFixture();
        var device = await app.StartAsync();
        // A simulator that stops answering is removed as well, without touching the port.
        Assert.Same(device, (await Removed(app.Get<IDeviceService>(), () => app.Simulator.Silent = true)).Device);
    }

    [Fact]
    public async Task LogSyncStoresTheEventLogAsDoseSessionsAndASecondConnectAddsNothing()
    {
        await using var app = new AppFixture();
        var device = await app.StartAsync();
        async Task<List<(decimal, int, decimal)>> Sessions()
        {
            await using var db = app.Get<IDoseVisionDbContextFactory>().Create();
            // Gives each session as its accumulated dose, record count and largest record dose,
            // ordered by start time so the list comparison is stable.
            return await db.DoseSessions.OrderBy(x => x.StartTimestamp).Select(x => ValueTuple.Create(x.AccumulatedDose, x.Records.Count, x.Records.Max(r => r.Dose))).ToListAsync();
        }

        // Session doses in device counts (10 nSv), record doses in µSv.
        var stored = new List<(decimal, int, decimal)> { (208m, 10, 2.08m), (17m, 5, 0.17m) };
        // First session: 208 counts at 10 nSv are 2080 nSv, which is 2.08 µSv and equals its
        // largest record dose. Likewise 17 counts give 0.17 µSv.
        Assert.Equal(stored, await Sessions());
        // The sync advances the simulator's user sync point to the asserted pointer.
        Assert.Equal(new EventLogEntryPointer(1, 26), app.Simulator.UserSyncPoint);

        // Unplug and plug in again: the device connects anew and syncs from the advanced sync point.
        var synchronisedAgain = ApplicationExample.WhenDeviceSynchronised(app.Services);
        // Moving the host end away unplugs the device, and moving it back plugs it in again.
        await Removed(app.Get<IDeviceService>(), () => File.Move(app.Pty.HostPort, app.Pty.HostPort + ".away"));
        File.Move(app.Pty.HostPort + ".away", app.Pty.HostPort);
        Assert.Equal(device.SerialNumber, await synchronisedAgain);
        // The second sync adds no duplicate sessions, and selection still finds two blocks.
        Assert.Equal(stored, await Sessions());
        Assert.Equal(2, (await ApplicationExample.SelectDevice(app.Services, device.SerialNumber)).Count);
    }

    [Fact]
    public async Task RegisterAndDeRegisterToTheSignedInUsersOrganisationAskingWhenTold()
    {
        // The dialog answers are read in order: n declines the first deregistration confirmation
        // and y accepts the second.
        await using var app = new AppFixture("n\ny\n");
        var organisation = Guid.NewGuid();
        // The signed-in user as sign-in left it in the store; the user manager restores it on start.
        new DoseVisionEnvironmentManager(app.Get<IDoseVisionDbContextFactory>()).SetCustomEnvironment(AppFixture.ApiUrl);
        await app.Get<IDoseVisionUserStore>().Set(new UserProfile { DisplayName = "Ann", Organisation = new UserOrganisation { Id = organisation } });
        var device = await app.StartAsync();
        var registration = app.Get<IDeviceRegistrationService>();
        async Task<(Guid, Guid)> Organisations()
        {
            await using var db = app.Get<IDoseVisionDbContextFactory>().Create();
            // Reads the organisation on both ends, the simulator and the local device row, so the
            // test checks that they agree.
            return (app.Simulator.OrganisationId, (await db.Devices.SingleAsync(x => x.SerialNumber == device.SerialNumber)).OrganisationId);
        }

        Assert.True(await registration.RegisterDeviceAsync(device, string.Empty));
        Assert.Equal((organisation, organisation), await Organisations());
        // A declined confirmation returns false and leaves both organisations unchanged.
        Assert.False(await registration.DeRegisterDeviceAsync(device, showConfirmation: true));
        Assert.Equal((organisation, organisation), await Organisations());
        Assert.True(await registration.DeRegisterDeviceAsync(device, showConfirmation: true));
        // An accepted deregistration sets both ends to Guid.Empty.
        Assert.Equal((Guid.Empty, Guid.Empty), await Organisations());
        // Only the telemetry events starting with Device are compared, in order, so the declined
        // attempt logs nothing.
        Assert.Equal(new[] { "Device Registered", "Device Deregistered" },
            ((LoggingTelemetry)app.Get<ITelemetry>()).Events.Select(e => e.Name).Where(name => name.StartsWith("Device")));
    }

    [Fact]
    public async Task AllSettingsWrittenReadBackEqual()
    {
        await using var app = new AppFixture();
        var device = await app.StartAsync();
        var settingsService = app.Get<IDeviceSettingsService>();
        var settings = (DeviceSettings)(await settingsService.ReadSettings(device)).Clone();
        var level = 0u;
        // level is incremented before use, giving doses 1000 to 4000. Level 2 is the one disabled
        // alarm and level 3 the one without a pop-up.
        foreach (var alarm in new[] { settings.DoseAlarms.AlarmLevel1, settings.DoseAlarms.AlarmLevel2, settings.DoseAlarms.AlarmLevel3, settings.DoseAlarms.AlarmLevel4 })
        {
            (alarm.Dose, alarm.Enabled, alarm.PopUpMessage.IsEnabled) = (1000u * ++level, level != 2, level != 3);
            (alarm.PopUpMessage.Line1, alarm.PopUpMessage.Line2, alarm.PopUpMessage.Line3) = ($"Dose {level}", "Leave", "the area");
        }
        // level carries on from 4, so the rate alarms get 2500, 3000, 3500 and 4000, and all are
        // enabled.
        foreach (var alarm in new[] { settings.DoseRateAlarms.AlarmLevel1, settings.DoseRateAlarms.AlarmLevel2, settings.DoseRateAlarms.AlarmLevel3, settings.DoseRateAlarms.AlarmLevel4 })
            (alarm.DoseRate, alarm.Enabled, alarm.PopUpMessage.Line1) = (500u * ++level, true, $"Rate {level}");
        settings.DoseUnitBase = DoseUnitBase.ROENTGEN;
        settings.VerboseDisplayUnits = true;
        settings.OperatingMode = OperatingModes.SurveyMode;
        // XOR flips AllowDiscreteMode whatever it was, so the written value differs from the one
        // read.
        settings.OperatingFeatures ^= OperatingFeatures.AllowDiscreteMode;
        settings.UtcOffset = UtcOffset.UTC_P0530;
        settings.PeakDoseRateResetBehavior = DevicePeakDoseRateResetBehavior.MANUAL_RESET_TO_ZERO;
        settings.CanResetPeakDoseRateOnDevice = true;

        Assert.Equal(DeviceOperationResult.Successful, await settingsService.WriteSettings(device, (DeviceSettings)settings.Clone()));
        Assert.Equal(settings, (DeviceSettings)(await settingsService.ReadSettings(device)).Clone());
        // The pop-up text reaches the simulator's string table, not only the read-back object.
        Assert.Equal("Dose 4", app.Simulator.Strings[StringIdentifier.DoseAlarmLevel4PopUpMessageLine1]);
    }

    [Fact]
    public async Task ExportWritesTheRecordsOfTheChosenBlockToCsv()
    {
        await using var app = new AppFixture();
        var device = await app.StartAsync();
        // Takes the first block that selection loads.
        var first = (await ApplicationExample.SelectDevice(app.Services, device.SerialNumber)).First();

        Assert.True(await app.Get<IDataExportService>().ExportDoseBlocksAsync(new() { new DataBlockExportReference(device.SerialNumber, first.Id, first.Type) }));
        // The export writes exactly one file into the Exports folder under the data folder.
        var lines = File.ReadAllLines(Assert.Single(Directory.GetFiles(Path.Combine(app.Folder, "Exports"))));
        // Eleven lines: the header plus ten record lines.
        Assert.Equal(11, lines.Length);
        Assert.StartsWith("UserName,PedSerialNumber,DataBlockType,TaskName,TimeStampUtc", lines[0]);
        // The last record line names serial 2400123 and block type PED.
        Assert.Contains(",2400123,PED,", lines[10]);
        // Telemetry records the export with the block count as text.
        Assert.Contains(("Dose Data Exported", "1"), ((LoggingTelemetry)app.Get<ITelemetry>()).Events.Select(e => (e.Name, e.Properties!["Data Blocks"])));
    }
}
