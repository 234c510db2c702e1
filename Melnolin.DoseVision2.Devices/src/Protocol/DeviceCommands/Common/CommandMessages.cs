/*
 * Holds one ready-made instance of each device command type as a static property. Senders such as
 * the ClearAllMemory extension pass these shared objects instead of building their own. Each
 * property is set by its own initializer once, when the class's statics are first set up. All
 * properties but FillScreen are getter-only, so those instances never change afterwards. The last
 * group points at command types in an Obsolete namespace and is marked [Obsolete]. Code that still
 * reads those members compiles with a warning, and the instances stay available.
 */
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ClearAllMemory;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.DeviceInfo;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.DrawPixels;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.DummyRadiationEvent;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.FillScreen;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.GpsInfo;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.PowerInfo;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Ping;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Reset;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ResetAccumulateDose;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ResetPeakDoseRate;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadAccumulateDose;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadAccumulateDoseResetBehavior;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadCalibrationData;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadCalibrationDueDate;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadDeviceEventLogEntries;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadDeviceSettings;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadLastCalibrationDate;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadLogSyncPoint;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadMeasurement;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadOrganisationId;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadPeakDoseRate;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadPeakDoseRateResetBehavior;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadSensors;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadStatus;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadStringData;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadUser;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadWriteClock;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.SetBattery;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.SetBrightness;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.SetDeviceDetails;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.SetPowerState;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.SetSimulation;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.StartCharging;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.StopCharging;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.TestAudio;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.TestHaptic;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.TestLed;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.WriteAccumulateDoseResetBehavior;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.WriteCalibrationData;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.WriteCalibrationDueDate;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.WriteDeviceSettings;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.WriteLastCalibratedDate;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.WriteLogSyncPoint;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.WriteOrganisationId;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.WritePeakDoseRateResetBehavior;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.WriteStringData;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.WriteUser;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

/// <summary>
/// Every caller gets the same object for a given command. Any command type exposed here must
/// therefore hold no per-call state, or concurrent sends would share it.
/// </summary>
public static class CommandMessages
{
    /// <summary>
    /// Used by the IMessageSender.ClearAllMemory extension. ClearAllMemoryCommand's constructor
    /// fixes its command byte to DeviceCommandType.ClearAllMemory, so this instance always carries
    /// that byte.
    /// </summary>
    public static ClearAllMemoryCommand ClearAllMemory { get; } = new();
    /// <summary>
    /// The order of the properties follows neither the using list nor any command numbering. Static
    /// initializers run top to bottom, which matters only if a command's constructor reads another
    /// property of this class.
    /// </summary>
    public static ReadOrganisationIdCommand ReadOrganisationId { get; } = new();
    public static WriteOrganisationIdCommand WriteOrganisationId { get; } = new();
    public static WriteStringDataCommand WriteStringData { get; } = new();
    public static ReadMeasurementCommand ReadMeasurement { get; } = new();
    public static ReadCalibrationDueDateCommand ReadCalibrationDueDate { get; } = new();
    public static ReadStatusCommand ReadStatus { get; } = new();
    public static PingCommand Ping { get; } = new();
    public static DeviceInfoCommand DeviceInfo { get; } = new();
    public static WriteUserCommand WriteUser { get; } = new();
    public static WritePeakDoseRateResetBehaviorCommand WritePeakDoseRateResetBehavior { get; } = new();
    public static WriteLogSyncPointCommand WriteLogSyncPoint { get; } = new();
    public static WriteLastCalibratedDateCommand WriteLastCalibratedDate { get; } = new();
    public static WriteDeviceSettingsCommand WriteDeviceSettings { get; } = new();
    public static WriteCalibrationDueDateCommand WriteCalibrationDueDate { get; } = new();
    public static WriteCalibrationDataCommand WriteCalibrationData { get; } = new();
    public static WriteAccumulateDoseResetBehaviorCommand WriteAccumulateDoseResetBehavior { get; } = new();
    public static TestLEDCommand TestLED { get; } = new();
    public static TestHapticCommand TestHaptic { get; } = new();
    public static TestAudioCommand TestAudio { get; } = new();
    public static StopChargingCommand StopCharging { get; } = new();
    public static StartChargingCommand StartCharging { get; } = new();
    public static SetSimulationCommand SetSimulation { get; } = new();
    public static SetPowerStateCommand SetPowerState { get; } = new();
    public static SetDeviceDetailsCommand SetDeviceDetails { get; } = new();
    public static SetBrightnessCommand SetBrightness { get; } = new();
    public static SetBatteryCommand SetBattery { get; } = new();
    public static ResetPeakDoseRateCommand ResetPeakDoseRate { get; } = new();
    public static ResetAccumulateDoseCommand ResetAccumulateDose { get; } = new();
    public static ResetCommand Reset { get; } = new();
    public static ReadWriteClockCommand ReadWriteClock { get; } = new();
    public static ReadUserCommand ReadUser { get; } = new();
    public static ReadStringDataCommand ReadStringData { get; } = new();
    public static ReadSensorsCommand ReadSensors { get; } = new();
    public static ReadPeakDoseRateResetBehaviorCommand ReadPeakDoseRateResetBehavior { get; } = new();
    public static ReadPeakDoseRateCommand ReadPeakDoseRate { get; } = new();
    public static ReadLogSyncPointCommand ReadLogSyncPoint { get; } = new();
    public static ReadLastCalibrationDateCommand ReadLastCalibrationDate { get; } = new();
    public static ReadDeviceSettingsCommand ReadDeviceSettings { get; } = new();
    public static ReadDeviceEventLogEntriesCommand ReadDeviceEventLogEntries { get; } = new();
    public static ReadCalibrationDataCommand ReadCalibrationData { get; } = new();
    public static ReadAccumulateDoseResetBehaviorCommand ReadAccumulateDoseResetBehavior { get; } = new();
    public static ReadAccumulateDoseCommand ReadAccumulateDose { get; } = new();
    public static PowerInfoCommand PowerInfo { get; } = new();
    public static GpsInfoCommand GpsInfo { get; } = new();
    /// <summary>
    /// Unlike the other properties, this one has a public setter. Any code may replace the
    /// instance, and every later read of FillScreen then returns the replacement.
    /// </summary>
    public static FillScreenCommand FillScreen { get; set; } = new();
    public static DummyRadiationEventCommand DummyRadiationEvent { get; } = new();
    /// <summary>
    /// To add a command, declare a getter-only property here and add a using for the command's
    /// namespace. An extension method like ClearAllMemory can then send that property.
    /// </summary>
    public static DrawPixelsCommand DrawPixels { get; } = new();

    /// <summary>
    /// An [Obsolete] attribute with no message or error flag only raises a warning at each use. The
    /// instance is still built along with the other statics, even if nothing reads it.
    /// </summary>
    [System.Obsolete]
    public static Obsolete.DeviceCommands.WriteDataBlockSynchronisationStatus.WriteDataBlockSynchronisationStatusCommand WriteDataBlockSynchronisationStatus { get; } = new();

    /// <summary>
    /// The type name is written relative to the enclosing namespaces. It resolves to the first
    /// Obsolete namespace found by searching outward from the current namespace, so no using
    /// directive is needed.
    /// </summary>
    [System.Obsolete]
    public static Obsolete.DeviceCommands.UnlockDevice.UnlockDeviceCommand UnlockDevice { get; } = new();

    [System.Obsolete]
    public static Obsolete.DeviceCommands.StartTimedCount.StartTimedCountCommand StartTimedCount { get; } = new();

    [System.Obsolete]
    public static Obsolete.DeviceCommands.SendFirmwareBlock.SendFirmwareBlockCommand SendFirmwareBlock { get; } = new();

    [System.Obsolete]
    public static Obsolete.DeviceCommands.RegisterDevice.RegisterDeviceCommand RegisterDevice { get; } = new();

    [System.Obsolete]
    public static Obsolete.DeviceCommands.ReadUnlockCode.ReadDeviceUnlockCodeCommand ReadDeviceUnlockCode { get; } = new();

    [System.Obsolete]
    public static Obsolete.DeviceCommands.ReadTimedCount.ReadTimedCountCommand ReadTimedCount { get; } = new();

    [System.Obsolete]
    public static Obsolete.DeviceCommands.ReadStorageRemaining.ReadStorageRemainingCommand ReadStorageRemaining { get; } = new();

    [System.Obsolete]
    public static Obsolete.DeviceCommands.ReadLastSyncedTime.ReadLastSyncedTimeCommand ReadLastSyncedTime { get; } = new();

    [System.Obsolete]
    public static Obsolete.DeviceCommands.ReadDeviceUnlockAttemptsRemaining.ReadDeviceUnlockAttemptsRemainingCommand ReadDeviceUnlockAttemptsRemaining { get; } = new();

    [System.Obsolete]
    public static Obsolete.DeviceCommands.ReadDataBlockInfo.ReadDataBlockInfoCommand ReadDataBlockInfo { get; } = new();

    [System.Obsolete]
    public static Obsolete.DeviceCommands.ReadDataBlockCount.ReadDataBlockCountCommand ReadDataBlockCount { get; } = new();

    [System.Obsolete]
    public static Obsolete.DeviceCommands.ReadDataBlockBytes.ReadDataBlockBytesCommand ReadDataBlockBytes { get; } = new();

    [System.Obsolete]
    public static Obsolete.DeviceCommands.ReadBatteryLevel.ReadBatteryLevelCommand ReadBatteryLevel { get; } = new();

    [System.Obsolete]
    public static Obsolete.DeviceCommands.EndFirmwareUpdate.EndFirmwareUpdateCommand EndFirmwareUpdate { get; } = new();

    /// <summary>
    /// Deleting any of these obsolete entries breaks the build for code that still reads it. Such
    /// uses are already flagged by warnings.
    /// </summary>
    [System.Obsolete]
    public static Obsolete.DeviceCommands.BeginFirmwareUpdate.BeginFirmwareUpdateCommand BeginFirmwareUpdate { get; } = new();
}
