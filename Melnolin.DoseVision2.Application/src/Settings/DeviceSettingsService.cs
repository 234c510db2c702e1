/*
 * Moves a device's settings between the DeviceSettings model and the device over its connection,
 * one setting group at a time. WriteSettings and ReadSettings each wrap their work in StartTask
 * and StopTask on the device, run private per-group helpers strictly one after another, and raise
 * SettingsChanged only when every required step has completed. The alarm helpers convert each of
 * four thresholds with GetAsUnit or SetFromUint. They also transfer three pop-up message lines per
 * level, but only on variants where IsPlusVariant() is true. Each write helper copies its group
 * into device.Settings only after its own writes succeed, so a later failure leaves earlier groups
 * updated in the model. Errors are logged at each nesting level and rethrown up to the two public
 * methods, which report them differently.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Melnolin.DoseVision2.Devices;
using Melnolin.DoseVision2.Devices.Connectivity;
using Melnolin.DoseVision2.Devices.Enums;
using Melnolin.DoseVision2.Devices.Models;
using Melnolin.DoseVision2.Devices.Protocol;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadDeviceSettings;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadWriteClock;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.WriteDeviceSettings;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.WriteStringData;
using Melnolin.DoseVision2.Devices.Protocol.Enums;

namespace Melnolin.DoseVision2.Application.Settings;

/// <summary>
/// Holds no per-device state: every value read or written is stored on the PedDevice passed in,
/// through its Connection and Settings.
/// </summary>
public class DeviceSettingsService : IDeviceSettingsService
{
    /// <summary>
    /// Used for a trace entry at the start of each public operation and an error entry at every
    /// level a failure passes through.
    /// </summary>
    private readonly ILogger<DeviceSettingsService> _logger;

    /// <summary>
    /// Raised with the device as argument after a fully successful write or read, when
    /// device.Settings holds the result; never raised when either operation fails.
    /// </summary>
    public event EventHandler<PedDeviceEventArgs>? SettingsChanged;

    /// <summary>
    /// The logger is the only dependency; each call takes the device connection from its PedDevice
    /// argument.
    /// </summary>
    public DeviceSettingsService(ILogger<DeviceSettingsService> logger)
    {
        _logger = logger;
    }

    /// <summary>
    /// Writes groups in a fixed order: dose alarms, dose-rate alarms, units, operating features, operating mode, clock
    /// offset, then peak dose rate settings. The first failure stops the sequence, so later groups
    /// are never sent. Unlike ReadSettings, this reports failure through the result instead of
    /// throwing.
    /// </summary>
    public async Task<DeviceOperationResult> WriteSettings(PedDevice device, DeviceSettings settings, CancellationToken cancellationToken = new())
    {
        _logger.LogTrace("Writing device settings to {DeviceSerialNumber}", device.SerialNumber);
        // Marks the device busy with the writing status; the finally block pairs this with
        // StopTask on every exit, including failure and cancellation.
        device.StartTask(PedConnectionStatus.WritingSettings);

        try
        {
            // Each group must finish before the next begins, and any exception jumps straight to
            // the catch. For example, a failed dose-rate level 2 write leaves all dose alarms and
            // dose-rate level 1 already sent, while units, features, mode, clock offset and the
            // peak settings stay unchanged on the device.
            await WriteDoseAlarms(device, settings, cancellationToken);
            await WriteDoseRateAlarms(device, settings, cancellationToken);
            await WriteDoseUnitsAsync(device, settings, cancellationToken);
            await WriteOperatingFeaturesAsync(device, settings, cancellationToken);

            // Workaround: Not all variants support all operation modes, so we are skipping these settings for now
            if (device.Variant == PedDeviceVariant.PED2_PLUS)
            {
                // This is an exact match on PED2_PLUS, unlike the IsPlusVariant() checks that gate
                // pop-up messages. A variant that passes IsPlusVariant() but is not PED2_PLUS gets
                // its messages written but keeps its current operating mode.
                await WriteOperatingModeAsync(device, settings, cancellationToken);
            }
            else
            {
                _logger.LogTrace("Skipped writing settings for {DeviceSerialNumber}, wrong variant {DeviceVariant}", device.SerialNumber, device.Variant);
            }

            // Only the UTC offset from the settings is sent; the clock time itself is not set
            // here.
            await device.Connection
                .SetClockUtcOffset(settings.UtcOffset, cancellationToken)
                .ConfigureAwait(false);

            // The reset behaviour goes out as the numeric value of its enum through the generic
            // setting write; ReadSettings casts the same number back.
            await device.Connection
                .WriteDeviceSetting(DeviceSetting.ResetAccDoseAndPeakDoseRateBehaviour, (uint)settings.PeakDoseRateResetBehavior, cancellationToken)
                .ConfigureAwait(false);

            // The flag is sent as 1 or 0; ReadSettings turns any non-zero value back into true.
            await device.Connection
                .WriteDeviceSetting(DeviceSetting.CanResetAccumulatedDoseAndPeakDoseRateOnDevice, settings.CanResetPeakDoseRateOnDevice ? 1u : 0u, cancellationToken)
                .ConfigureAwait(false);

            // The same two peak-dose-rate values are sent a second time through the dedicated
            // connection call, after the generic setting writes.
            await device.Connection.WritePeakDoseRateResetBehavior(
                settings.PeakDoseRateResetBehavior,
                settings.CanResetPeakDoseRateOnDevice,
                cancellationToken
            ).ConfigureAwait(false);

            // Reached only when every write succeeded. On failure this assignment is skipped, but
            // the per-group helpers have already copied their groups into the existing settings
            // object, so device.Settings then holds a mix of old and new groups.
            device.Settings = settings;
            SettingsChanged?.Invoke(this, new PedDeviceEventArgs(device));
            return DeviceOperationResult.Successful;
        }
        catch (Exception ex)
        {
            // Catches cancellation as well, so a cancelled write also returns Failed. The inner
            // helpers have already logged and rethrown the same exception, so one fault produces
            // several log entries.
            _logger.LogError(ex, "Error writing device settings to {DeviceSerialNumber}", device.SerialNumber);
            return DeviceOperationResult.Failed;
        }
        finally
        {
            device.StopTask();
        }
    }

    /// <summary>
    /// Fills the device's existing settings object in place, group by group, and returns it. Any
    /// failure propagates to the caller, except a failure of the accumulated-dose reset read.
    /// </summary>
    public async Task<DeviceSettings> ReadSettings(PedDevice device, CancellationToken cancellationToken = new())
    {
        _logger.LogTrace("Reading device settings from {DeviceSerialNumber}", device.SerialNumber);
        device.StartTask(PedConnectionStatus.ReadingSettings);

        try
        {
            // Operating mode is read for every variant, although WriteSettings writes it only for
            // PED2_PLUS. The mode is also read before the features, while writing handles them in
            // the opposite order.
            await ReadAccumulatedDoseAlarmsAsync(device, cancellationToken);
            await ReadDoseRateAlarmsAsync(device, cancellationToken);
            await ReadDoseUnitsAsync(device, cancellationToken);
            await ReadOperatingModeAsync(device, cancellationToken);
            await ReadOperatingFeaturesAsync(device, cancellationToken);

            // Stores only the UTC offset; the clock reading itself is discarded inside the helper.
            await ReadUTCOffset(device, cancellationToken).ConfigureAwait(false);

            var settings = device.Settings;

            // The raw number is cast directly to the enum, so a value the enum does not define
            // becomes an undefined enum value rather than an error.
            settings.PeakDoseRateResetBehavior = (PeakDoseRateResetBehavior)await
                device.Connection.ReadDeviceSetting(DeviceSetting.ResetAccDoseAndPeakDoseRateBehaviour, cancellationToken).ConfigureAwait(false);

            var canResetPeakDose = await
                device.Connection.ReadDeviceSetting(DeviceSetting.CanResetAccumulatedDoseAndPeakDoseRateOnDevice, cancellationToken).ConfigureAwait(false);

            // Any non-zero raw value counts as enabled: 0 gives false, and 1 or 2 both give true.
            device.Settings.CanResetPeakDoseRateOnDevice = (canResetPeakDose != 0);

            // Failures here are logged inside the helper and not rethrown, so ReadSettings still
            // succeeds and the two accumulated-dose fields keep whatever they held before.
            await TryReadAccumulatedDoseResetBehavior(device, cancellationToken).ConfigureAwait(false);

            // Raised only after every read that can fail the operation has completed.
            SettingsChanged?.Invoke(this, new PedDeviceEventArgs(device));
            return device.Settings;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Error reading device settings from {DeviceSerialNumber}", device.SerialNumber);
            // Rethrows with the original stack after logging; StopTask in the finally block still
            // runs.
            throw;
        }
        finally
        {
            device.StopTask();
        }
    }

    /// <summary>
    /// Reads the device clock but keeps only the UTC offset from the returned pair.
    /// </summary>
    private async Task ReadUTCOffset(PedDevice pedDevice, CancellationToken cancellationToken = default)
    {
        try
        {
            (_, UtcOffset utcOffset) = await pedDevice.Connection
                .ReadClock(cancellationToken)
                .ConfigureAwait(false);

            // Written into the device's current settings object, which ReadSettings returns at the
            // end.
            pedDevice.Settings.UtcOffset = utcOffset;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Failed to read clock.");
            throw;
        }
    }

    /// <summary>
    /// Best-effort read: unlike every other helper here, it logs a failure and returns normally
    /// instead of rethrowing.
    /// </summary>
    private async Task TryReadAccumulatedDoseResetBehavior(PedDevice device, CancellationToken cancellationToken = default)
    {
        try
        {
            var (resetBehavior, canResetOnDevice) = await device.Connection
                .ReadAccumulatedDoseResetBehavior(cancellationToken)
                .ConfigureAwait(false);

            // Both fields are assigned only when the read completes, never one without the other.
            device.Settings.AccumulatedDoseResetBehavior = resetBehavior;
            device.Settings.CanResetAccumulatedDoseOnDevice = canResetOnDevice;
        }
        catch (Exception ex)
        {
            // This is an unknown setting currently so no errors should be interpreted here
            _logger.LogError(ex, "Failed to read accumulated dose reset behavior");
        }
    }

    /// <summary>
    /// Writes the level 1 accumulated-dose threshold, then its three pop-up lines on plus variants,
    /// and only then copies the level into device.Settings. Levels 2 to 4 follow the same pattern
    /// with their own setting and string identifiers.
    /// </summary>
    private async Task WriteDoseAlarmLevel1(PedDevice pedDevice, DeviceSettings settings, CancellationToken cancellationToken = default)
    {
        try
        {
            var deviceConnection = pedDevice.Connection;
            var doseAlarms = settings.DoseAlarms;
            var isPlusVariant = pedDevice.Variant.IsPlusVariant();
            // The threshold encoding depends on the variant, so the same settings object can yield
            // different raw values for different devices.
            var alarmLevel1 = doseAlarms.AlarmLevel1.GetAsUnit(isPlusVariant);

            // The threshold is sent before the message lines. If a line write then throws, the
            // device already holds the new threshold, but the copy into the model below is
            // skipped.
            await deviceConnection.WriteDeviceSetting(DeviceSetting.AccumulatedDoseAlarmLevel1, alarmLevel1, cancellationToken);

            if (isPlusVariant)
            {
                await deviceConnection.WriteStringData(StringIdentifier.DoseAlarmLevel1PopUpMessageLine1, doseAlarms.AlarmLevel1.PopUpMessage.Line1, cancellationToken);
                await deviceConnection.WriteStringData(StringIdentifier.DoseAlarmLevel1PopUpMessageLine2, doseAlarms.AlarmLevel1.PopUpMessage.Line2, cancellationToken);
                await deviceConnection.WriteStringData(StringIdentifier.DoseAlarmLevel1PopUpMessageLine3, doseAlarms.AlarmLevel1.PopUpMessage.Line3, cancellationToken);
            }

            // CopyFrom updates the level object already held by device.Settings instead of
            // replacing it.
            pedDevice.Settings.DoseAlarms.AlarmLevel1.CopyFrom(doseAlarms.AlarmLevel1);
        }
        catch (Exception ex)
        {
            // Rethrows so that WriteDoseAlarms stops before the next level is attempted.
            _logger.LogError(ex, "Failed to write accumulated dose alarm (level 1).");
            throw;
        }
    }

    /// <summary>
    /// Same sequence as level 1, using the level 2 setting and message identifiers.
    /// </summary>
    private async Task WriteDoseAlarmLevel2(PedDevice pedDevice, DeviceSettings settings, CancellationToken cancellationToken = default)
    {
        try
        {
            var deviceConnection = pedDevice.Connection;
            var doseAlarms = settings.DoseAlarms;
            var isPlusVariant = pedDevice.Variant.IsPlusVariant();
            var alarmLevel2 = doseAlarms.AlarmLevel2.GetAsUnit(isPlusVariant);

            await deviceConnection.WriteDeviceSetting(DeviceSetting.AccumulatedDoseAlarmLevel2, alarmLevel2, cancellationToken);

            if (isPlusVariant)
            {
                await deviceConnection.WriteStringData(StringIdentifier.DoseAlarmLevel2PopUpMessageLine1, doseAlarms.AlarmLevel2.PopUpMessage.Line1, cancellationToken);
                await deviceConnection.WriteStringData(StringIdentifier.DoseAlarmLevel2PopUpMessageLine2, doseAlarms.AlarmLevel2.PopUpMessage.Line2, cancellationToken);
                await deviceConnection.WriteStringData(StringIdentifier.DoseAlarmLevel2PopUpMessageLine3, doseAlarms.AlarmLevel2.PopUpMessage.Line3, cancellationToken);
            }

            pedDevice.Settings.DoseAlarms.AlarmLevel2.CopyFrom(doseAlarms.AlarmLevel2);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Failed to write accumulated dose alarm (level 2).");
            throw;
        }
    }

    /// <summary>
    /// Same sequence as level 1, using the level 3 setting and message identifiers.
    /// </summary>
    private async Task WriteDoseAlarmLevel3(PedDevice pedDevice, DeviceSettings settings, CancellationToken cancellationToken = default)
    {
        try
        {
            var deviceConnection = pedDevice.Connection;
            var doseAlarms = settings.DoseAlarms;
            var isPlusVariant = pedDevice.Variant.IsPlusVariant();
            var alarmLevel3 = doseAlarms.AlarmLevel3.GetAsUnit(isPlusVariant);

            await deviceConnection.WriteDeviceSetting(DeviceSetting.AccumulatedDoseAlarmLevel3, alarmLevel3, cancellationToken);

            if (isPlusVariant)
            {
                await deviceConnection.WriteStringData(StringIdentifier.DoseAlarmLevel3PopUpMessageLine1, doseAlarms.AlarmLevel3.PopUpMessage.Line1, cancellationToken);
                await deviceConnection.WriteStringData(StringIdentifier.DoseAlarmLevel3PopUpMessageLine2, doseAlarms.AlarmLevel3.PopUpMessage.Line2, cancellationToken);
                await deviceConnection.WriteStringData(StringIdentifier.DoseAlarmLevel3PopUpMessageLine3, doseAlarms.AlarmLevel3.PopUpMessage.Line3, cancellationToken);
            }

            pedDevice.Settings.DoseAlarms.AlarmLevel3.CopyFrom(doseAlarms.AlarmLevel3);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Failed to write accumulated dose alarm (level 3).");
            throw;
        }
    }

    /// <summary>
    /// Same sequence as level 1, using the level 4 setting and message identifiers.
    /// </summary>
    private async Task WriteDoseAlarmLevel4(PedDevice pedDevice, DeviceSettings settings, CancellationToken cancellationToken = default)
    {
        try
        {
            var deviceConnection = pedDevice.Connection;
            var doseAlarms = settings.DoseAlarms;
            
            var isPlusVariant = pedDevice.Variant.IsPlusVariant();
            var alarmLevel4 = doseAlarms.AlarmLevel4.GetAsUnit(isPlusVariant);

            await deviceConnection.WriteDeviceSetting(DeviceSetting.AccumulatedDoseAlarmLevel4, alarmLevel4, cancellationToken);

            if (isPlusVariant)
            {
                await deviceConnection.WriteStringData(StringIdentifier.DoseAlarmLevel4PopUpMessageLine1, doseAlarms.AlarmLevel4.PopUpMessage.Line1, cancellationToken);
                await deviceConnection.WriteStringData(StringIdentifier.DoseAlarmLevel4PopUpMessageLine2, doseAlarms.AlarmLevel4.PopUpMessage.Line2, cancellationToken);
                await deviceConnection.WriteStringData(StringIdentifier.DoseAlarmLevel4PopUpMessageLine3, doseAlarms.AlarmLevel4.PopUpMessage.Line3, cancellationToken);
            }

            pedDevice.Settings.DoseAlarms.AlarmLevel4.CopyFrom(doseAlarms.AlarmLevel4);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Failed to write accumulated dose alarm (level 4).");
            throw;
        }
    }


    /// <summary>
    /// Writes levels 1 to 4 in order and stops at the first failure. Its catch only adds a
    /// group-level log entry before rethrowing to WriteSettings.
    /// </summary>
    private async Task WriteDoseAlarms(PedDevice pedDevice, DeviceSettings settings, CancellationToken cancellationToken = default)
    {
        try
        {
            await WriteDoseAlarmLevel1(pedDevice, settings, cancellationToken);
            await WriteDoseAlarmLevel2(pedDevice, settings, cancellationToken);
            await WriteDoseAlarmLevel3(pedDevice, settings, cancellationToken);
            await WriteDoseAlarmLevel4(pedDevice, settings, cancellationToken);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Failed to write accumulated dose alarms.");
            throw;
        }
    }

    /// <summary>
    /// Dose-rate levels 1 to 4 map to the LowLow, Low, High and HighHigh message identifiers in
    /// that order. ReadDoseRateAlarmsAsync uses the same mapping, so changing one side means
    /// changing the other.
    /// </summary>
    private async Task WriteDoseRateAlarmLevel1(PedDevice pedDevice, DeviceSettings settings, CancellationToken cancellationToken = default)
    {
        try
        {
            var pedConnection = pedDevice.Connection;
            var doseRateAlarms = settings.DoseRateAlarms;

            var isPlusVariant = pedDevice.Variant.IsPlusVariant();
            // Uses the same variant-dependent conversion as the accumulated-dose levels.
            var alarmLevel1 = doseRateAlarms.AlarmLevel1.GetAsUnit(isPlusVariant);

            // Sent before the message lines, so a failing line write leaves the new threshold on
            // the device while the model keeps the old level.
            await pedConnection.WriteDeviceSetting(DeviceSetting.DoseRateAlarmLevel1, alarmLevel1, cancellationToken);

            if (isPlusVariant)
            {
                await pedConnection.WriteStringData(StringIdentifier.DoseRateLowLowAlarmMessageLine1, doseRateAlarms.AlarmLevel1.PopUpMessage.Line1, cancellationToken);
                await pedConnection.WriteStringData(StringIdentifier.DoseRateLowLowAlarmMessageLine2, doseRateAlarms.AlarmLevel1.PopUpMessage.Line2, cancellationToken);
                await pedConnection.WriteStringData(StringIdentifier.DoseRateLowLowAlarmMessageLine3, doseRateAlarms.AlarmLevel1.PopUpMessage.Line3, cancellationToken);
            }

            // Copied into the model only after the threshold and all message lines have been
            // written.
            pedDevice.Settings.DoseRateAlarms.AlarmLevel1.CopyFrom(doseRateAlarms.AlarmLevel1);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Failed to write dose rate alarm (level 1).");
            throw;
        }
    }

    /// <summary>
    /// Same sequence as dose-rate level 1, with the Low message identifiers.
    /// </summary>
    private async Task WriteDoseRateAlarmLevel2(PedDevice pedDevice, DeviceSettings settings, CancellationToken cancellationToken = default)
    {
        try
        {
            var pedConnection = pedDevice.Connection;
            var doseRateAlarms = settings.DoseRateAlarms;

            var isPlusVariant = pedDevice.Variant.IsPlusVariant();
            var alarmLevel2 = doseRateAlarms.AlarmLevel2.GetAsUnit(isPlusVariant);

            await pedConnection.WriteDeviceSetting(DeviceSetting.DoseRateAlarmLevel2, alarmLevel2, cancellationToken);

            if (isPlusVariant)
            {
                await pedConnection.WriteStringData(StringIdentifier.DoseRateLowAlarmMessageLine1, doseRateAlarms.AlarmLevel2.PopUpMessage.Line1, cancellationToken);
                await pedConnection.WriteStringData(StringIdentifier.DoseRateLowAlarmMessageLine2, doseRateAlarms.AlarmLevel2.PopUpMessage.Line2, cancellationToken);
                await pedConnection.WriteStringData(StringIdentifier.DoseRateLowAlarmMessageLine3, doseRateAlarms.AlarmLevel2.PopUpMessage.Line3, cancellationToken);
            }

            pedDevice.Settings.DoseRateAlarms.AlarmLevel2.CopyFrom(doseRateAlarms.AlarmLevel2);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Failed to write dose rate alarm (level 2).");
            throw;
        }
    }

    /// <summary>
    /// Same sequence as dose-rate level 1, with the High message identifiers.
    /// </summary>
    private async Task WriteDoseRateAlarmLevel3(PedDevice pedDevice, DeviceSettings settings, CancellationToken cancellationToken = default)
    {
        try
        {
            var pedConnection = pedDevice.Connection;
            var doseRateAlarms = settings.DoseRateAlarms;

            var isPlusVariant = pedDevice.Variant.IsPlusVariant();
            var alarmLevel3 = doseRateAlarms.AlarmLevel3.GetAsUnit(isPlusVariant);

            await pedConnection.WriteDeviceSetting(DeviceSetting.DoseRateAlarmLevel3, alarmLevel3, cancellationToken);

            if (isPlusVariant)
            {
                await pedConnection.WriteStringData(StringIdentifier.DoseRateHighAlarmMessageLine1, doseRateAlarms.AlarmLevel3.PopUpMessage.Line1, cancellationToken);
                await pedConnection.WriteStringData(StringIdentifier.DoseRateHighAlarmMessageLine2, doseRateAlarms.AlarmLevel3.PopUpMessage.Line2, cancellationToken);
                await pedConnection.WriteStringData(StringIdentifier.DoseRateHighAlarmMessageLine3, doseRateAlarms.AlarmLevel3.PopUpMessage.Line3, cancellationToken);
            }

            pedDevice.Settings.DoseRateAlarms.AlarmLevel3.CopyFrom(doseRateAlarms.AlarmLevel3);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Failed to write dose rate alarm (level 3).");
            throw;
        }
    }

    /// <summary>
    /// Same sequence as dose-rate level 1, with the HighHigh message identifiers.
    /// </summary>
    private async Task WriteDoseRateAlarmLevel4(PedDevice pedDevice, DeviceSettings settings, CancellationToken cancellationToken = default)
    {
        try
        {
            var pedConnection = pedDevice.Connection;
            var doseRateAlarms = settings.DoseRateAlarms;

            var isPlusVariant = pedDevice.Variant.IsPlusVariant();
            var alarmLevel4 = doseRateAlarms.AlarmLevel4.GetAsUnit(isPlusVariant);
            await pedConnection.WriteDeviceSetting(DeviceSetting.DoseRateAlarmLevel4, alarmLevel4, cancellationToken);

            if (isPlusVariant)
            {
                await pedConnection.WriteStringData(StringIdentifier.DoseRateHighHighAlarmMessageLine1, doseRateAlarms.AlarmLevel4.PopUpMessage.Line1, cancellationToken);
                await pedConnection.WriteStringData(StringIdentifier.DoseRateHighHighAlarmMessageLine2, doseRateAlarms.AlarmLevel4.PopUpMessage.Line2, cancellationToken);
                await pedConnection.WriteStringData(StringIdentifier.DoseRateHighHighAlarmMessageLine3, doseRateAlarms.AlarmLevel4.PopUpMessage.Line3);
            }

            pedDevice.Settings.DoseRateAlarms.AlarmLevel4.CopyFrom(doseRateAlarms.AlarmLevel4);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Failed to write dose rate alarm (level 4).");
            throw;
        }
    }


    /// <summary>
    /// Writes dose-rate levels 1 to 4 in order and stops at the first failure, logging once more at
    /// group level before rethrowing.
    /// </summary>
    private async Task WriteDoseRateAlarms(PedDevice pedDevice, DeviceSettings settings, CancellationToken cancellationToken = default)
    {
        try
        {
            await WriteDoseRateAlarmLevel1(pedDevice, settings, cancellationToken);
            await WriteDoseRateAlarmLevel2(pedDevice, settings, cancellationToken);
            await WriteDoseRateAlarmLevel3(pedDevice, settings, cancellationToken);
            await WriteDoseRateAlarmLevel4(pedDevice, settings, cancellationToken);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Failed to write dose rate alarms.");
            throw;
        }
    }


    /// <summary>
    /// Sends the unit base and the verbose flag as two separate settings, updating the model after
    /// each write. A failure in the second write therefore leaves the unit base already recorded in
    /// the model.
    /// </summary>
    private static async Task WriteDoseUnitsAsync(PedDevice pedDevice, DeviceSettings settings, CancellationToken cancellationToken = default)
    {
        var deviceDoseUnit = settings.DoseUnitBase;
        // Only zero versus non-zero reaches the device. A base of 0 is sent as 0, and a base of 2
        // is sent as 1 while the model still records 2. ReadSettings reads the base back through
        // ReadDoseUnitBase, not through this setting.
        var doseDisplayUnit = (uint)(deviceDoseUnit != 0 ? 1 : 0);
        await pedDevice.Connection.WriteDeviceSetting(DeviceSetting.DoseDisplayUnit, doseDisplayUnit, cancellationToken);
        pedDevice.Settings.DoseUnitBase = deviceDoseUnit;

        var verboseUnits = settings.VerboseDisplayUnits;
        // Sent as 1 or 0; ReadDoseUnitsAsync treats any non-zero value as true.
        var verboseUnitsValue = (uint)(verboseUnits ? 1 : 0);
        await pedDevice.Connection
            .WriteDeviceSetting(DeviceSetting.VerboseUnits, verboseUnitsValue, cancellationToken)
            .ConfigureAwait(false);
        pedDevice.Settings.VerboseDisplayUnits = verboseUnits;
    }
    
    /// <summary>
    /// Called from WriteSettings only for PED2_PLUS devices; the model's mode is updated only after
    /// the device accepts the write.
    /// </summary>
    private static async Task WriteOperatingModeAsync(PedDevice pedDevice, DeviceSettings settings, CancellationToken cancellationToken = default)
    {
        await pedDevice.Connection
            .WriteOperationMode(settings.OperatingMode, cancellationToken)
            .ConfigureAwait(false);
        pedDevice.Settings.OperatingMode = settings.OperatingMode;
    }
    
    private static async Task WriteOperatingFeaturesAsync(PedDevice pedDevice, DeviceSettings settings, CancellationToken cancellationToken = default)
    {
        // The flags value is sent as its raw unsigned number, and ReadOperatingFeaturesAsync casts
        // the same number back, so the enum's numeric values are exactly what the device stores.
        var operatingFeatures = (uint)settings.OperatingFeatures;
        await pedDevice.Connection.WriteDeviceSetting(DeviceSetting.OperatingFeatures, operatingFeatures, cancellationToken);
        pedDevice.Settings.OperatingFeatures = settings.OperatingFeatures;
    }

    /// <summary>
    /// Returns without reading anything when the device has no connection, leaving the dose alarm
    /// model unchanged.
    /// </summary>
    private static async Task ReadAccumulatedDoseAlarmsAsync(PedDevice pedDevice, CancellationToken cancellationToken = default)
    {
        var pedConnection = pedDevice.Connection;
        if (pedConnection == null) return;

        // All four thresholds are read before any is converted, so a failed read leaves every
        // level in the model untouched.
        var alarmLevel1 = await pedConnection.ReadDoseAlarmLevel1(cancellationToken).ConfigureAwait(false);
        var alarmLevel2 = await pedConnection.ReadDoseAlarmLevel2(cancellationToken).ConfigureAwait(false);
        var alarmLevel3 = await pedConnection.ReadDoseAlarmLevel3(cancellationToken).ConfigureAwait(false);
        var alarmLevel4 = await pedConnection.ReadDoseAlarmLevel4(cancellationToken).ConfigureAwait(false);

        // Writes into the level objects held by the device's existing settings rather than
        // creating new ones.
        var doseAlarms = pedDevice.Settings.DoseAlarms;

        doseAlarms.AlarmLevel1.SetFromUint(alarmLevel1);
        doseAlarms.AlarmLevel2.SetFromUint(alarmLevel2);
        doseAlarms.AlarmLevel3.SetFromUint(alarmLevel3);
        doseAlarms.AlarmLevel4.SetFromUint(alarmLevel4);

        // Message lines are read only for plus variants; on other variants any message text
        // already in the model stays as it was.
        if (pedDevice.Variant.IsPlusVariant())
        {
            await ReadPopUpAlarmMessage(pedConnection, doseAlarms.AlarmLevel1.PopUpMessage, StringIdentifier.DoseAlarmLevel1PopUpMessageLine1, StringIdentifier.DoseAlarmLevel1PopUpMessageLine2, StringIdentifier.DoseAlarmLevel1PopUpMessageLine3).ConfigureAwait(false);
            await ReadPopUpAlarmMessage(pedConnection, doseAlarms.AlarmLevel2.PopUpMessage, StringIdentifier.DoseAlarmLevel2PopUpMessageLine1, StringIdentifier.DoseAlarmLevel2PopUpMessageLine2, StringIdentifier.DoseAlarmLevel2PopUpMessageLine3).ConfigureAwait(false);
            await ReadPopUpAlarmMessage(pedConnection, doseAlarms.AlarmLevel3.PopUpMessage, StringIdentifier.DoseAlarmLevel3PopUpMessageLine1, StringIdentifier.DoseAlarmLevel3PopUpMessageLine2, StringIdentifier.DoseAlarmLevel3PopUpMessageLine3).ConfigureAwait(false);
            await ReadPopUpAlarmMessage(pedConnection, doseAlarms.AlarmLevel4.PopUpMessage, StringIdentifier.DoseAlarmLevel4PopUpMessageLine1, StringIdentifier.DoseAlarmLevel4PopUpMessageLine2, StringIdentifier.DoseAlarmLevel4PopUpMessageLine3).ConfigureAwait(false);
        }
    }

    /// <summary>
    /// Reads the three lines in order and overwrites the matching properties of the given message
    /// object. A failure part way through leaves the earlier lines already replaced.
    /// </summary>
    private static async Task ReadPopUpAlarmMessage(IDeviceConnection deviceConnection, PopUpMessage popUpMessage, StringIdentifier line1, StringIdentifier line2, StringIdentifier line3)
    {
        popUpMessage.Line1 = await deviceConnection.SerialReadStringDataAsync(line1).ConfigureAwait(false);
        popUpMessage.Line2 = await deviceConnection.SerialReadStringDataAsync(line2).ConfigureAwait(false);
        popUpMessage.Line3 = await deviceConnection.SerialReadStringDataAsync(line3).ConfigureAwait(false);
    }

    /// <summary>
    /// Follows the same read-all-then-convert order as the dose alarms, but uses the generic
    /// setting read for each threshold.
    /// </summary>
    private static async Task ReadDoseRateAlarmsAsync(PedDevice pedDevice, CancellationToken cancellationToken = default)
    {
        var pedConnection = pedDevice.Connection;

        var alarmLevel1 = await pedConnection.ReadDeviceSetting(DeviceSetting.DoseRateAlarmLevel1, cancellationToken);
        var alarmLevel2 = await pedConnection.ReadDeviceSetting(DeviceSetting.DoseRateAlarmLevel2, cancellationToken);
        var alarmLevel3 = await pedConnection.ReadDeviceSetting(DeviceSetting.DoseRateAlarmLevel3, cancellationToken);
        var alarmLevel4 = await pedConnection.ReadDeviceSetting(DeviceSetting.DoseRateAlarmLevel4, cancellationToken);

        pedDevice.Settings.DoseRateAlarms.AlarmLevel1.SetFromUint(alarmLevel1);
        pedDevice.Settings.DoseRateAlarms.AlarmLevel2.SetFromUint(alarmLevel2);
        pedDevice.Settings.DoseRateAlarms.AlarmLevel3.SetFromUint(alarmLevel3);
        pedDevice.Settings.DoseRateAlarms.AlarmLevel4.SetFromUint(alarmLevel4);

        // Uses the same level-to-identifier mapping as the dose-rate write helpers: LowLow, Low,
        // High, HighHigh.
        if (pedDevice.Variant.IsPlusVariant())
        {
            await ReadPopUpAlarmMessage(pedConnection, pedDevice.Settings.DoseRateAlarms.AlarmLevel1.PopUpMessage, StringIdentifier.DoseRateLowLowAlarmMessageLine1, StringIdentifier.DoseRateLowLowAlarmMessageLine2, StringIdentifier.DoseRateLowLowAlarmMessageLine3);
            await ReadPopUpAlarmMessage(pedConnection, pedDevice.Settings.DoseRateAlarms.AlarmLevel2.PopUpMessage, StringIdentifier.DoseRateLowAlarmMessageLine1, StringIdentifier.DoseRateLowAlarmMessageLine2, StringIdentifier.DoseRateLowAlarmMessageLine3);
            await ReadPopUpAlarmMessage(pedConnection, pedDevice.Settings.DoseRateAlarms.AlarmLevel3.PopUpMessage, StringIdentifier.DoseRateHighAlarmMessageLine1, StringIdentifier.DoseRateHighAlarmMessageLine2, StringIdentifier.DoseRateHighAlarmMessageLine3);
            await ReadPopUpAlarmMessage(pedConnection, pedDevice.Settings.DoseRateAlarms.AlarmLevel4.PopUpMessage, StringIdentifier.DoseRateHighHighAlarmMessageLine1, StringIdentifier.DoseRateHighHighAlarmMessageLine2, StringIdentifier.DoseRateHighHighAlarmMessageLine3);
        }
    }

    /// <summary>
    /// Returns early when there is no connection. Otherwise the base comes from a dedicated read,
    /// and verbose units from the generic setting.
    /// </summary>
    private static async Task ReadDoseUnitsAsync(PedDevice pedDevice, CancellationToken cancellationToken = default)
    {
        if (pedDevice.Connection == null) return;

        pedDevice.Settings.DoseUnitBase = await pedDevice.Connection
            .ReadDoseUnitBase(cancellationToken).ConfigureAwait(false);

        var verboseUnits = await pedDevice.Connection
            .ReadDeviceSetting(DeviceSetting.VerboseUnits, cancellationToken);

        // Any non-zero raw value means verbose units are on.
        pedDevice.Settings.VerboseDisplayUnits = (verboseUnits != 0);
    }

    /// <summary>
    /// The mode is read as a typed value and stored directly, for every variant.
    /// </summary>
    private static async Task ReadOperatingModeAsync(PedDevice pedDevice, CancellationToken cancellationToken = default)
    {
        var pedConnection = pedDevice.Connection;
        var settings = pedDevice.Settings;

        settings.OperatingMode = await pedConnection
            .ReadOperatingMode(cancellationToken).ConfigureAwait(false);
    }

    private static async Task ReadOperatingFeaturesAsync(PedDevice pedDevice, CancellationToken cancellationToken = default)
    {
        var pedConnection = pedDevice.Connection;
        var settings = pedDevice.Settings;
            
        // Returns the raw unsigned value written by WriteOperatingFeaturesAsync.
        var operatingFeatures = await pedConnection.ReadDeviceSetting(DeviceSetting.OperatingFeatures, cancellationToken);

        // Cast straight to the flags enum, so bits the enum does not name are kept in the value
        // rather than rejected.
        settings.OperatingFeatures = (OperatingFeatures)operatingFeatures;
    }
}
