/*
 * Tests the device library's in-memory model code without a device: decimal amounts converted to
 * device dose units and back, alarm levels unpacked from and packed into a 32-bit word,
 * registrations coerced, settings cloned, and events fanned out to subscribers. Most checks put
 * several results into one tuple so that a single Assert.Equal compares them all together and
 * reports them side by side.
 */
using System.Globalization;
using Melnolin.DoseVision2.Devices;
using Melnolin.DoseVision2.Devices.Enums;
using Melnolin.DoseVision2.Devices.Models;

namespace Melnolin.Tests.Devices;

/// <summary>The pure parts of the device library: units, alarm bit packing, registration and settings.</summary>
public sealed class DeviceModelTests
{
    /// <summary>
    /// Device units here are hundredths of a µSv: 1.5 µSv gives 150, 0.25 Sv is 250,000 µSv and
    /// gives 25,000,000, 2.5 mrem is 25 µSv and gives 2500, and 1 rem is 10,000 µSv and gives
    /// 1,000,000; 20 Sv would be 2,000,000,000 and is cut to 1,073,741,823, which reads back as
    /// 10.73741823 Sv.
    /// </summary>
    [Theory]
    [InlineData("1.5", DoseUnit.MICROSIEVERT, 150UL, "1.5")]
    [InlineData("0.0015", DoseUnit.MILLISIEVERT, 150UL, "0.0015")]
    [InlineData("0.25", DoseUnit.SIEVERT, 25_000_000UL, "0.25")]
    [InlineData("2.5", DoseUnit.MILLIREM, 2500UL, "2.5")]
    [InlineData("1", DoseUnit.REMS, 1_000_000UL, "1")]
    [InlineData("0.019", DoseUnit.MICROSIEVERT, 1UL, "0.01")] // device units are whole hundredths of a µSv
    [InlineData("20", DoseUnit.SIEVERT, 1_073_741_823UL, "10.73741823")] // clamped to 2^30 - 1
    public void DoseAndDoseRateConvertToDeviceUnitsAndClamp(string value, DoseUnit unit, ulong deviceUnits, string back)
    {
        var amount = decimal.Parse(value, CultureInfo.InvariantCulture);
        var expectedBack = decimal.Parse(back, CultureInfo.InvariantCulture);
        // If the two enums ever listed their units in different orders, this cast would pair a
        // dose row with the wrong rate unit.
        var rateUnit = (DoseRateUnit)(int)unit; // the two enums list their units in the same order

        var dose = amount.ToDose(unit);
        var doseRate = amount.ToDoseRate(rateUnit);

        // Dose and dose rate must use the same scale and the same cap, so both casts must give the
        // same count.
        Assert.Equal((deviceUnits, deviceUnits), ((ulong)dose, (ulong)doseRate));
        Assert.Equal((expectedBack, expectedBack), (dose.ToDecimal(unit), doseRate.ToDecimal(rateUnit)));
    }

    /// <summary>
    /// The low bits hold the level, 0x64 = 100; a set bit 31 reads as disabled and a set bit 30 as
    /// pop-up off, so 0xC0000064 reads as disabled with no pop-up.
    /// </summary>
    [Theory]
    [InlineData(0x00000064u, true, true, true, 0x00000064u)]
    [InlineData(0x80000064u, false, true, true, 0x80000064u)]
    [InlineData(0x40000064u, true, false, true, 0x40000064u)]
    [InlineData(0xC0000064u, false, false, false, 0x80000064u)] // only a plus variant keeps the pop-up bit
    public void AlarmLevelsUnpackAndPackTheirBits(uint raw, bool enabled, bool popUp, bool plusVariant, uint packed)
    {
        // Both alarm types are fed the same word, so they must share one bit layout.
        var doseAlarm = new DoseAlarm();
        var rateAlarm = new DoseRateAlarm();
        doseAlarm.SetFromUint(raw);
        rateAlarm.SetFromUint(raw);

        Assert.Equal((100UL, enabled, popUp), ((ulong)doseAlarm.Dose, doseAlarm.Enabled, doseAlarm.PopUpMessage.IsEnabled));
        Assert.Equal((100UL, enabled, popUp), ((ulong)rateAlarm.DoseRate, rateAlarm.Enabled, rateAlarm.PopUpMessage.IsEnabled));
        Assert.Equal((packed, packed), (doseAlarm.GetAsUnit(plusVariant), rateAlarm.GetAsUnit(plusVariant)));
    }

    /// <summary>
    /// A registration that has an organisation comes back as it was; one without an organisation
    /// must come back equal to a default registration.
    /// </summary>
    [Theory]
    [InlineData(true, true, false)]
    [InlineData(false, true, true)] // a user without an organisation is dropped, name and all
    public void RegistrationIsCoerced(bool organisation, bool user, bool cleared)
    {
        var registration = new DeviceRegistration
        {
            OrganisationId = organisation ? Guid.NewGuid() : Guid.Empty, UserId = user ? Guid.NewGuid() : Guid.Empty, DisplayName = "A. Worker"
        };

        // The result is compared with Equals, so a cleared registration has to match a freshly
        // constructed one field by field.
        Assert.Equal(cleared ? new DeviceRegistration() : registration, DeviceRegistration.Coerce(registration));
    }

    [Fact]
    public void SettingsSurviveTheJsonRoundTrip()
    {
        // The settings mix enum, flag and text values with nested alarm levels and a pop-up line,
        // so the clone has to carry nested objects across as well as the top-level properties.
        var settings = new DeviceSettings
        {
            AssetTag = "PED-0042", DoseUnitBase = DoseUnitBase.ROENTGEN, VerboseDisplayUnits = true, OperatingMode = OperatingModes.SurveyMode,
            UtcOffset = UtcOffset.UTC_P0530, CanResetPeakDoseRateOnDevice = true
        };
        settings.DoseAlarms.AlarmLevel3.Dose = 12345UL;
        settings.DoseAlarms.AlarmLevel3.PopUpMessage.Line2 = "Leave the area";
        settings.DoseRateAlarms.AlarmLevel1.DoseRate = 250UL;
        settings.DoseRateAlarms.AlarmLevel1.Enabled = true;

        var clone = (DeviceSettings)settings.Clone();

        Assert.Equal(settings, clone);
    }

    /// <summary>
    /// The same delegate is subscribed twice and must be called once for each subscription;
    /// removing it once leaves one subscription, so the count goes from 2 to 3.
    /// </summary>
    [Fact]
    public async Task EventManagerDeliversToEachSubscriptionOfTheType()
    {
        var events = new StrongReferenceAsynchronousEventManager();
        var calls = 0;
        var raised = new TaskCompletionSource<object>();
        // Interlocked is used because the handler may run on another thread once Raise hands the
        // delivery off.
        AsynchronousEventSubscription<PedDeviceEventArgs> handler = (sender, _, _) =>
        {
            Interlocked.Increment(ref calls);
            raised.TrySetResult(sender);
            return Task.CompletedTask;
        };
        events.Subscribe(handler);
        events.Subscribe(handler);
        // A handler for another argument type throws if it is ever reached, so a delivery that
        // crossed event types would show up.
        events.Subscribe<DeviceConnectionPingEventArgs>((_, _, _) => throw new InvalidOperationException("other type"));

        var args = new PedDeviceEventArgs(new PedDevice(Microsoft.Extensions.Logging.Abstractions.NullLogger<PedDevice>.Instance));
        await events.Publish(this, args);
        Assert.Equal(2, calls);

        events.Unsubscribe(handler);
        // The lambda captures the variable itself, so the new completion source is the one the
        // handler completes after Raise.
        raised = new TaskCompletionSource<object>();
        events.Raise(this, args);
        // Raise is awaited through the completion source, with a five-second bound, because the
        // test has nothing else to await from it.
        Assert.Same(this, await raised.Task.WaitAsync(TimeSpan.FromSeconds(5)));
        Assert.Equal(3, calls);
    }
}
