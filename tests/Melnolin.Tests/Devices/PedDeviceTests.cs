/*
 * Drives the device commands end to end through the fixture's serial connection to the simulated
 * PED, plus one named-pipe test with a hand-written peer. Every test in the class shares one
 * fixture, so the connection, the simulator and anything written to it (resets, alarm levels,
 * clock, strings, calibration, simulation) carry over into later tests; xUnit runs a class's tests
 * one at a time but in no fixed order. Each test sends commands over C and compares the answers
 * with the simulator's own properties or with what it wrote just before. The test that rewrites
 * the device's identity restores it in a finally block, so later tests still see the simulator's
 * serial number.
 */
using System.Drawing;
using System.IO.Pipes;
using Melnolin.DoseVision2.Devices;
using Melnolin.DoseVision2.Devices.Connectivity;
using Melnolin.DoseVision2.Devices.Connectivity.NamedPipe;
using Melnolin.DoseVision2.Devices.Enums;
using Melnolin.DoseVision2.Devices.EventLogs;
using Melnolin.DoseVision2.Devices.Models;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.DrawPixels;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.DummyRadiationEvent;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.FillScreen;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.GpsInfo;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Ping;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadCalibrationData;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadCalibrationDueDate;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadDeviceSettings;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadLastCalibrationDate;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadLogSyncPoint;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadMeasurement;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadOrganisationId;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadStatus;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadStringData;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadUser;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadWriteClock;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Reset;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ResetAccumulateDose;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ResetPeakDoseRate;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.SetBrightness;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.SetDeviceDetails;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.SetPowerState;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.SetSimulation;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.TestAudio;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.TestHaptic;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.TestLed;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.WriteCalibrationData;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.WriteDeviceSettings;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.WriteLogSyncPoint;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.WriteStringData;
using Melnolin.DoseVision2.Devices.Protocol.Enums;
using Melnolin.DoseVision2.Devices.Protocol.Types;
using Microsoft.Extensions.Logging.Abstractions;

namespace Melnolin.Tests.Devices;

/// <summary>The device jobs over the real SerialPortDeviceConnection on a pty, the simulated PED at the other end.</summary>
public sealed class PedDeviceTests : IClassFixture<PedFixture>
{
    private readonly PedFixture _f;
    /// <summary>
    /// Shortcut to the one connection that all tests in this class share.
    /// </summary>
    private IDeviceConnection C => _f.Connection;

    public PedDeviceTests(PedFixture fixture) => _f = fixture;

    /// <summary>
    /// Records each progress report in arrival order, so the test can count the reports and inspect
    /// the last one.
    /// </summary>
    private sealed class Reports : List<IEventLogDataReaderProgress>, IProgress<IEventLogDataReaderProgress>
    {
        public void Report(IEventLogDataReaderProgress value) => Add(value);
    }

    /// <summary>
    /// The same connection object is closed and reopened, and the ping afterwards shows the link is
    /// usable again; it is left connected for the tests that follow.
    /// </summary>
    [Fact]
    public async Task SerialLinkClosesAndOpensAgain()
    {
        await C.DisconnectAsync();
        Assert.False(C.IsConnected);

        await C.ConnectAsync();
        Assert.True(C.IsConnected);
        Assert.Equal(_f.Simulator.SerialNumber, (await C.Ping()).SerialNumber);
    }

    [Fact]
    public async Task NamedPipeLinkOpensAnswersAndCloses()
    {
        // A fresh name for each run, so the test never meets a pipe left behind by another run.
        var name = "ped-" + Guid.NewGuid().ToString("N");
        await using var server = new NamedPipeServerStream(name, PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
        await using var connection = new NamedPipeConnection(name, NullLogger<NamedPipeConnection>.Instance) { Timeout = 2000 };
        // The server's accept is started before the client connects and awaited afterwards, with a
        // bound, so neither side can hang the test.
        var accepted = server.WaitForConnectionAsync();
        await connection.ConnectAsync();
        await accepted.WaitAsync(TimeSpan.FromSeconds(5));
        Assert.True(connection.IsConnected);

        // The peer answers one ping: request 00 00 00; response [command][status 0][payload][sum].
        var peer = Task.Run(async () =>
        {
            await server.ReadExactlyAsync(new byte[3]);
            // The argument to ToByteArray fills the leading command byte, 0 for ping, so
            // frame[..1] is that byte; slotting a zero status byte after it leaves an 8-bit sum
            // unchanged, so the trailing sum stays valid.
            var frame = new PingResponse { SerialNumber = 42, FirmwareVersion = new FirmwareVersion(1, 2, 0) }.ToByteArray(0);
            await server.WriteAsync(frame[..1].Append((byte)0).Concat(frame[1..]).ToArray());
        });
        // Every wait in this test is bounded, so a stalled peer fails the test instead of blocking
        // it.
        var ping = await connection.Ping().WaitAsync(TimeSpan.FromSeconds(5));
        await peer.WaitAsync(TimeSpan.FromSeconds(5));
        Assert.Equal(42u, ping.SerialNumber);

        await connection.DisconnectAsync();
        Assert.False(connection.IsConnected);
    }

    [Fact]
    public async Task SendFramesTheRequestAndReadsTheAnswer()
    {
        // [command][payload][8-bit sum]: setting 9 := 1 is 04 09 01 00 00 00, summing to 0x0E.
        Assert.Equal(new byte[] { 4, 9, 1, 0, 0, 0, 0x0E },
            new WriteDeviceSettingsRequest { Setting = DeviceSetting.DoseDisplayUnit, Value = 1 }.ToByteArray(4));

        // The time is taken before the send, so LastSuccessfulSend can only pass if this send,
        // made with no retries, stamped it.
        var before = DateTimeOffset.Now;
        var response = await C.Send(CommandMessages.ReadPeakDoseRate, new SendOptions { Retries = 0, Timeout = 1000 });

        Assert.Equal((int)_f.Simulator.PeakDoseRate, response.PeakDoseRate);
        Assert.True(C.LastSuccessfulSend >= before);
    }

    [Fact]
    public async Task PingIdentifiesTheDevice()
    {
        var sim = _f.Simulator;
        var ping = await C.Ping();

        // FastPing must identify the device exactly as the full ping does.
        Assert.Equal(ping, await C.FastPing());
        Assert.Equal((sim.Variant, sim.HardwareRevision, sim.YearOfManufacture, sim.SerialNumber),
            (ping.Variant, ping.HardwareRevision, ping.YearOfManufacture, ping.SerialNumber));
        // The factory builds the device model from the ping's serial number and firmware; the
        // expected version keeps major and minor and puts 0 in the third part.
        var device = new DeviceFactory(NullLoggerFactory.Instance, NullLogger<DeviceFactory>.Instance)
            .Create(PedDeviceVariant.PED2_PLUS, ping.SerialNumber, ping.FirmwareVersion);
        Assert.Equal(new Version(sim.FirmwareVersion.Major, sim.FirmwareVersion.Minor, 0), device.FirmwareVersion);
    }

    [Fact]
    public async Task LiveReadingsComeFromTheDevice()
    {
        var sim = _f.Simulator;
        var measurement = await C.ReadDoseMeasurement();
        // The simulator holds counts per second in thousandths, so for example 12345 is expected
        // as 12.345.
        Assert.Equal(((Dose)sim.AccumulatedDose, (DoseRate)sim.DoseRate, sim.CountsPerSecond / 1000m),
            (measurement.AD, measurement.DR, measurement.CPS));

        using var stop = new CancellationTokenSource();
        var readings = new List<DoseMeasurement?>();
        // The test needs the stream to end without throwing once the token is cancelled, or the
        // assert below is never reached; both readings should equal the single read because the
        // simulator's values stay put between reads.
        await foreach (var reading in C.ReadMeasurements(cancellationToken: stop.Token))
        {
            readings.Add(reading);
            if (readings.Count == 2)
                stop.Cancel();
        }
        Assert.Equal(new[] { measurement, measurement }, readings);

        Assert.Equal(sim.DoseRate, (await C.ReadSensorsAsync()).CurrentDoseRate_10nSv_h);
        Assert.Equal(sim.SerialNumber, (await C.DeviceInfoAsync()).MelnolinSerial);
        // The simulator stores capacity in µAh and the reply gives whole mAh, so 1,500,000 µAh is
        // expected as 1500.
        Assert.Equal(sim.BatteryCapacity_uAh / 1000, (await C.PowerInfoAsync()).BatteryMaxCapacity_mAh);
        Assert.Equal(7, (await C.GpsInfo()).Satellites);
        // Status is compared by value with one built from the simulator's own status field.
        Assert.Equal(new DeviceStatus(sim.Ptb), await C.ReadDeviceStatus());
    }

    [Fact]
    public async Task DoseAndPeakDoseRateResetAndKeepTheirBehaviours()
    {
        // Each test class gets its own fixture, so zeroing the counters here does not reach
        // SendRuleTests, which expects a non-zero dose.
        await C.ResetAccumulateDose();
        await C.ResetPeakDoseRate();
        Assert.Equal(0, (await C.Send(CommandMessages.ReadAccumulateDose)).AccumulatedDose);
        Assert.Equal(0, (await C.Send(CommandMessages.ReadPeakDoseRate)).PeakDoseRate);

        // The second argument is the on-device reset permission, which is set differently for the
        // two behaviours so a swapped field would show.
        await C.WriteAccumulatedDoseResetBehavior(DeviceAccumulatedDoseResetBehavior.MANUAL_RESET_TO_ZERO, false);
        await C.WritePeakDoseRateResetBehavior(DevicePeakDoseRateResetBehavior.MANUAL_RESET_TO_ZERO, true);
        Assert.Equal((DeviceAccumulatedDoseResetBehavior.MANUAL_RESET_TO_ZERO, false), await C.ReadAccumulatedDoseResetBehavior());
        var peak = await C.Send(CommandMessages.ReadPeakDoseRateResetBehavior);
        Assert.Equal((DevicePeakDoseRateResetBehavior.MANUAL_RESET_TO_ZERO, true), (peak.Behavior, peak.AllowOnDeviceReset));
    }

    [Fact]
    public async Task ClockAndTimeZoneAreSetAndReadBack()
    {
        // A fixed UTC time; the device clock keeps running between the write and the read, hence
        // the three-second window below.
        var time = new DateTime(2031, 5, 6, 7, 8, 9, DateTimeKind.Utc);
        await C.SetClockDateTime(time);
        await C.SetClockUtcOffset(UtcOffset.UTC_P0530);

        var (deviceTime, offset) = await C.ReadClock();
        Assert.InRange(deviceTime, time, time.AddSeconds(3));
        Assert.Equal(UtcOffset.UTC_P0530, offset);
    }

    [Fact]
    public async Task SettingsAreWrittenAndReadBack()
    {
        // The alarms are packed as a plus variant, so the pop-up bit survives the trip and the
        // read-back objects can equal the originals.
        var doseAlarm = new DoseAlarm { Dose = 5000UL, Enabled = true };
        var rateAlarm = new DoseRateAlarm { DoseRate = 250UL };
        rateAlarm.PopUpMessage.IsEnabled = true;
        await C.WriteDeviceSetting(DeviceSetting.AccumulatedDoseAlarmLevel2, doseAlarm.GetAsUnit(isPlusVariant: true));
        await C.WriteDeviceSetting(DeviceSetting.DoseRateAlarmLevel4, rateAlarm.GetAsUnit(isPlusVariant: true));
        var doseAlarmRead = new DoseAlarm();
        // Level 2 is read through its dedicated accessor and level 4 through the generic one, so
        // both read paths get covered.
        doseAlarmRead.SetFromUint(await C.ReadDoseAlarmLevel2());
        var rateAlarmRead = new DoseRateAlarm();
        rateAlarmRead.SetFromUint(await C.ReadDeviceSetting(DeviceSetting.DoseRateAlarmLevel4));
        Assert.Equal(doseAlarm, doseAlarmRead);
        Assert.Equal(rateAlarm, rateAlarmRead);

        // The unit is written as a raw setting value and read back through the typed accessor, so
        // both have to agree on the encoding.
        await C.WriteDeviceSetting(DeviceSetting.DoseDisplayUnit, (uint)DoseUnitBase.ROENTGEN);
        await C.WriteOperationMode(OperatingModes.SurveyMode);
        await C.WriteDeviceSettings(new WriteDeviceSettingsRequest { Setting = DeviceSetting.VerboseUnits, Value = 1 });
        Assert.Equal(DoseUnitBase.ROENTGEN, await C.ReadDoseUnitBase());
        Assert.Equal(OperatingModes.SurveyMode, await C.ReadOperatingMode());
        Assert.Equal(1u, (await C.ReadDeviceSettings(new ReadDeviceSettingsRequest { Setting = DeviceSetting.VerboseUnits })).Value);
    }

    [Fact]
    public async Task AssetTagAndPopUpLinesAreStored()
    {
        var texts = new Dictionary<StringIdentifier, string>
        {
            [StringIdentifier.AssetTag] = "PED-0042",
            [StringIdentifier.DoseAlarmLevel2PopUpMessageLine1] = "Leave the area",
            [StringIdentifier.DoseAlarmLevel2PopUpMessageLine2] = "Call the RPS",
            [StringIdentifier.DoseAlarmLevel2PopUpMessageLine3] = "ext. 4321"
        };
        // Each string is written under its own identifier; the four come back individually, so no
        // write may overwrite another slot.
        foreach (var (id, text) in texts)
            await C.WriteStringData(id, text);

        Assert.Equal("PED-0042", await C.ReadStringData(StringIdentifier.AssetTag));
        // The bulk read path is checked against the same values that ReadStringData returned
        // above.
        foreach (var (id, text) in texts)
            Assert.Equal(text, await C.SerialReadStringDataAsync(id));
    }

    [Fact]
    public async Task OldFirmwareRegistrationWritesOnlyTheOrganisation()
    {
        // Firmware before 0.30 has no user assignment: only the organisation is written.
        var userBefore = (await C.ReadUser()).Id;
        var registration = new DeviceRegistration { OrganisationId = Guid.NewGuid(), UserId = Guid.NewGuid(), DisplayName = "A. Worker" };
        // A device model that claims firmware 0.29 but borrows the fixture's live connection.
        var older = new PedDevice(NullLogger<PedDevice>.Instance) { FirmwareVersion = new Version(0, 29), Connection = C };
        await older.WriteDeviceRegistration(registration);
        Assert.Equal((registration.OrganisationId, userBefore), (await C.ReadOrganisationId(), (await C.ReadUser()).Id));
    }

    [Fact]
    public async Task CalibrationDataAndDatesAreWrittenAndReadBack()
    {
        var device = new PedDevice(NullLogger<PedDevice>.Instance) { Connection = C };
        var calibrated = new DateTime(2025, 1, 10, 0, 0, 0, DateTimeKind.Utc);
        // The fourth parameter is read back a thousand times smaller, so 2.5 is expected as
        // 0.0025.
        await C.WriteCalibrationData(0.25f, 1.5f, 12f, 2.5f);
        // The dates go through the device model, the last calibration date is read back over the
        // connection and the due date through the model, so both layers are exercised.
        await device.WriteLastCalibratedDate(calibrated);
        await device.WriteCalibrationDueDate(calibrated.AddYears(1));

        Assert.Equal(new CalibrationParameters(0.25f, 1.5f, 12f, 0.0025f), await C.ReadCalibrationParameters());
        Assert.Equal(calibrated, await C.ReadDateOfCalibration());
        Assert.Equal(calibrated.AddYears(1), await device.ReadNextCalibrationDueOn());
    }

    [Fact]
    public async Task EventLogDownloadsInPagesFromTheSyncPoint()
    {
        var progress = new Reports();
        var source = new DeviceConnectionEventLogDataSource(C) { ReadEventLogDataProgress = progress };
        // The data source fetches raw pages from the device, the entry reader parses them into
        // entries and the group reader splits the entries into sessions; ToListAsync drains the
        // whole stream.
        var groups = await new EventLogEntryGroupReader(new EventLogEntryReader(source)).ReadEventLogEntryGroup().ToListAsync();

        Assert.Equal(_f.Simulator.EventLog.Count, groups.Sum(group => group.Entries.Length));
        Assert.Equal(2, groups.Count); // the sign-in session, then one two hours later
        // At least three progress reports, and the last must show the download complete.
        Assert.True(progress.Count > 2);
        Assert.Equal(progress[^1].Total, progress[^1].Current);

        // Once the user's sync point is the latest entry, an incremental download finds nothing new.
        var latest = (await C.ReadLogSyncPoint()).LatestEventLogDataPointer;
        await C.WriteLogSyncPoint(new WriteLogSyncPointRequest { UserBlockRevision = latest.Revision, UserEntryIndex = latest.Index });
        var incremental = new DeviceConnectionEventLogDataSource(C) { FullDownload = false };
        Assert.Empty(await new EventLogEntryReader(incremental).ReadEventLogEntries().ToListAsync());
    }

    [Fact]
    public async Task ServiceFunctionsReachTheDevice()
    {
        var sim = _f.Simulator;
        var pixels = new[] { new RGBColour(255, 0, 0), new RGBColour(0, 0, 255) };
        // The simulator's request list already holds traffic from earlier tests, so only requests
        // after this count are checked.
        var seen = sim.Received.Count;
        await C.TestAudioAsync(true);
        await C.TestHapticAsync(true);
        await C.EnableLED(DeviceLED.RightRed);
        await C.FillScreen(Color.Navy);
        await C.Send(CommandMessages.DrawPixels, new DrawPixelsRequest { X = 10, Y = 20, Pixels = pixels });
        await C.Send(CommandMessages.SetBrightness, new SetBrightnessRequest { Brightness = 80 });
        await C.Reset();
        var received = sim.Received.Skip(seen).ToList();
        Assert.Equal(new[] { typeof(TestAudioRequest), typeof(TestHapticRequest), typeof(TestLEDRequest), typeof(FillScreenRequest),
            typeof(DrawPixelsRequest), typeof(SetBrightnessRequest), typeof(ResetRequest) }, received.Select(r => r.GetType()));
        Assert.Equal(pixels, ((DrawPixelsRequest)received[4]).Pixels);
        // The fill request carries the colour's red, green and blue components, compared by value.
        Assert.Equal(new FillScreenRequest(Color.Navy.R, Color.Navy.G, Color.Navy.B), received[3]);

        await C.StartChargingAsync();
        Assert.True(sim.Charging);
        await C.StopChargingAsync();
        Assert.False(sim.Charging);
        // Capacity is given here in µAh; 1,500,000 µAh is expected back as 1500 mAh.
        await C.SetBatteryAsync(0, 1_500_000);
        Assert.Equal(1500u, (await C.PowerInfoAsync()).BatteryMaxCapacity_mAh);
        await C.SetPowerState(PowerState.Startup);
        Assert.Equal((byte)PowerState.Startup, sim.PowerState);

        await C.SetSimulation(new SetSimulationRequest { SimulationMode = SimulationMode.DoseRate, Enabled = 1, Value = 777 });
        // The dose is read after simulation is switched on, so only the dummy event's 25 should
        // separate it from the next reading.
        var before = (await C.ReadDoseMeasurement()).AD;
        await C.DummyRadiationEvent(new DummyRadiationEventRequest { Value = 25 });
        var after = await C.ReadDoseMeasurement();
        Assert.Equal(((DoseRate)777UL, (ulong)before + 25), (after.DR, (ulong)after.AD));
    }

    [Fact]
    public async Task FactoryIdentityIsWritten()
    {
        var sim = _f.Simulator;
        // The simulator's current identity is kept so the finally block can put it back for later
        // tests.
        var original = new SetDeviceDetailsRequest
        {
            DeviceVariant = sim.Variant, HardwareRevision = sim.HardwareRevision, YearOnManufacture = sim.YearOfManufacture, SerialNumber = sim.SerialNumber
        };
        try
        {
            await C.SetDeviceDetails(new SetDeviceDetailsRequest { DeviceVariant = DeviceVariant.PED_IS, HardwareRevision = 4, YearOnManufacture = 25, SerialNumber = 2500777 });
            var ping = await C.Ping();
            Assert.Equal((DeviceVariant.PED_IS, (byte)4, (byte)25, 2500777u), (ping.Variant, ping.HardwareRevision, ping.YearOfManufacture, ping.SerialNumber));
        }
        finally
        {
            await C.SetDeviceDetails(original);
        }
    }
}
