// Stand-in for the PED dosimeter itself (a device is not rebuilt here): it answers the device's wire protocol on the
// device end of a pty pair, reading each request and writing each response with the library's own request and
// response classes, so the layouts cannot drift. It answers from the state below: what a write command sets, the
// matching read returns.
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ClearAllMemory;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.DeviceInfo;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.DrawPixels;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.DummyRadiationEvent;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.FillScreen;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.GpsInfo;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Ping;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.PowerInfo;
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
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Reset;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ResetAccumulateDose;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ResetPeakDoseRate;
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
using System.IO.Ports;
using System.Reflection;
using Melnolin.DoseVision2.Devices.Enums;
using Melnolin.DoseVision2.Devices.EventLogs;
using Melnolin.DoseVision2.Devices.Protocol;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.Enums;
using Melnolin.DoseVision2.Devices.Protocol.ExtensionMethods;
using Melnolin.DoseVision2.Devices.Protocol.Types;

namespace Melnolin.Stubs.DeviceSimulator;

public sealed partial class PedSimulator : IDisposable
{
    private const uint ClearAllMemoryKey = 0xC18C2878;

    // The commands of the library's registry, by number; the obsolete ones are not served.
    private static readonly Dictionary<byte, ICommandMessage> Commands = typeof(CommandMessages)
        .GetProperties(BindingFlags.Public | BindingFlags.Static)
        .Select(property => property.GetValue(null))
        .OfType<ICommandMessage>()
        .Where(command => command.GetType().Namespace?.Contains(".Obsolete.") != true)
        .ToDictionary(command => command.CommandNumber);

    private readonly SerialPort _port;
    private readonly Thread _thread;

    // Identity
    public DeviceVariant Variant { get; set; } = DeviceVariant.PED_PLUS;
    public byte HardwareRevision { get; set; } = 3;
    public byte YearOfManufacture { get; set; } = 24;
    public uint SerialNumber { get; set; } = 2400123;
    public FirmwareVersion FirmwareVersion { get; set; } = new(2, 5, 1);

    // Settings, texts, registration
    public Dictionary<DeviceSetting, uint> Settings { get; } = new();
    public Dictionary<StringIdentifier, string> Strings { get; } = new();
    public Guid UserId { get; set; }
    public string UserName { get; set; } = "";
    public Guid OrganisationId { get; set; }

    // Clock: the device's time runs at the host's pace from where it was last set.
    public TimeSpan ClockDrift { get; set; } = TimeSpan.FromMinutes(-5);
    public UtcOffset UtcOffset { get; set; } = UtcOffset.UTC;

    // Calibration
    public (float A, float B, float U, uint RatedRange) Calibration { get; set; } = (0.5f, 1.25f, 10f, 1000000);
    public DateTime LastCalibrated { get; set; } = new(2024, 3, 1, 0, 0, 0, DateTimeKind.Utc);
    public DateTime CalibrationDue { get; set; } = new(2025, 3, 1, 0, 0, 0, DateTimeKind.Utc);

    // Readings and counters
    public uint AccumulatedDose { get; set; } = 1234;
    public uint DoseRate { get; set; } = 15;
    public uint PeakDoseRate { get; set; } = 87;
    public uint CountsPerSecond { get; set; } = 2500;
    public DeviceAccumulatedDoseResetBehavior DoseResetBehavior { get; set; }
    public bool DoseResetAllowedOnDevice { get; set; } = true;
    public DevicePeakDoseRateResetBehavior PeakDoseRateResetBehavior { get; set; }
    public bool PeakDoseRateResetAllowedOnDevice { get; set; } = true;
    public bool Ptb { get; set; }
    public uint BatteryCapacity_uAh { get; set; } = 1200000;
    public ulong StateOfCharge { get; set; } = 900000;
    public bool Charging { get; set; }
    public byte PowerState { get; set; }

    // The event log: one byte array per entry, in the event-log parser's format; entry k sits at position 256 + k.
    public List<byte[]> EventLog { get; } = new();
    public EventLogEntryPointer UserSyncPoint { get; set; } = EventLogEntryPointer.Default;
    public int EntriesPerPage { get; set; } = 8;

    // Every request the device accepted, in order (service functions leave only this trace).
    public List<IMessage> Received { get; } = new();

    // Faults a test can switch on.
    public bool Silent { get; set; }
    public int CorruptChecksums { get; set; }

    private PedSimulator(string devicePort)
    {
        _port = new SerialPort(devicePort) { ReadTimeout = SerialPort.InfiniteTimeout };
        _port.Open();
        FillEventLog();
        _thread = new Thread(Run) { IsBackground = true, Name = "PED simulator" };
    }

    public static PedSimulator Start(string devicePort)
    {
        var simulator = new PedSimulator(devicePort);
        simulator._thread.Start();
        return simulator;
    }

    private DateTime Now => DateTime.UtcNow + ClockDrift;

    private void Run()
    {
        try
        {
            while (_port.IsOpen)
                Serve(_port.BaseStream);
        }
        catch (Exception e) when (e is IOException or ObjectDisposedException or InvalidOperationException or OperationCanceledException)
        {
            // The port was closed.
        }
    }

    private void Serve(Stream stream)
    {
        var checksumStream = new ChecksumStream(stream);
        var commandNumber = checksumStream.ReadUInt8();

        if (ServeBootloader(stream, commandNumber))
            return;

        if (!Commands.TryGetValue(commandNumber, out var command))
        {
            // Without a known request class the payload length is unknown: drop what follows.
            Thread.Sleep(50);
            _port.DiscardInBuffer();
            if (!Silent)
                Reply(stream, commandNumber, ResponseStatusCode.CommandNotFound, null);
            return;
        }

        var request = (IMessage)Activator.CreateInstance(command.Request)!;
        request.Read(checksumStream);
        var checksum = checksumStream.Checksum;
        if (stream.ReadUInt8() != checksum || Silent)
            return;

        Received.Add(request);
        var status = ResponseStatusCode.Ok;
        IMessage response;
        lock (this)
            response = Handle(request) ?? (IMessage)Activator.CreateInstance(command.Response)!;
        if (request is ClearAllMemoryRequest { Key: not ClearAllMemoryKey })
            status = ResponseStatusCode.Unauthorised;

        Reply(stream, commandNumber, status, response);
    }

    private void Reply(Stream stream, byte commandNumber, ResponseStatusCode status, IMessage? response)
    {
        var frame = new MemoryStream();
        var checksumStream = new ChecksumStream(frame);
        checksumStream.WriteUInt8(commandNumber);
        checksumStream.WriteUInt8((byte)status);
        // On a non-zero status the host reads no more than the status.
        if (status == ResponseStatusCode.Ok)
        {
            response!.Write(checksumStream);
            var checksum = checksumStream.Checksum;
            if (CorruptChecksums > 0)
            {
                CorruptChecksums--;
                checksum++;
            }
            checksumStream.WriteUInt8(checksum);
        }

        stream.Write(frame.ToArray());
        stream.Flush();
    }

    private IMessage? Handle(IMessage request)
    {
        switch (request)
        {
            case PingRequest:
                return new PingResponse
                {
                    Variant = Variant, HardwareRevision = HardwareRevision, YearOfManufacture = YearOfManufacture,
                    SerialNumber = SerialNumber, FirmwareVersion = FirmwareVersion
                };
            case SetDeviceDetailsRequest r:
                (Variant, HardwareRevision, YearOfManufacture, SerialNumber) = (r.DeviceVariant, r.HardwareRevision, r.YearOnManufacture, r.SerialNumber);
                return null;
            case ReadWriteClockRequest r:
                if (r.ClockSetOption.HasFlag(ClockSetOptions.SetClock))
                    ClockDrift = r.DateTime.ToUniversalTime() - DateTime.UtcNow;
                if (r.ClockSetOption.HasFlag(ClockSetOptions.SetTimeZone))
                    UtcOffset = r.Offset;
                return new ReadWriteClockResponse { DateTime = Now, Offset = UtcOffset };
            case ReadDeviceSettingsRequest r:
                return new ReadDeviceSettingsResponse { Setting = r.Setting, Value = Settings.GetValueOrDefault(r.Setting) };
            case WriteDeviceSettingsRequest r:
                Settings[r.Setting] = r.Value;
                return new WriteDeviceSettingsResponse { Setting = r.Setting, Value = r.Value };
            case ReadStringDataRequest r:
                return new ReadStringDataResponse { WriteStringType = r.ReadStringType, StringValue = Strings.GetValueOrDefault(r.ReadStringType, "") };
            case WriteStringDataRequest r:
                Strings[r.WriteStringType] = r.StringValue;
                return new WriteStringDataResponse { WriteStringType = r.WriteStringType, StringValue = r.StringValue };
            case ReadUserRequest:
                return new ReadUserResponse { Id = UserId, DisplayName = UserName };
            case WriteUserRequest r:
                (UserId, UserName) = (r.Id, r.DisplayName);
                return new WriteUserResponse { Id = UserId, DisplayName = UserName };
            case ReadOrganisationIdRequest:
                return new ReadOrganisationIdResponse { OrganisationId = OrganisationId };
            case WriteOrganisationIdRequest r:
                OrganisationId = r.OrganisationId;
                return new WriteOrganisationIdResponse { OrganisationId = OrganisationId };
            case ReadCalibrationDataRequest:
                return new ReadCalibrationDataResponse
                {
                    A_uSv_h = Calibration.A, B_uSv_h_cps = Calibration.B, U_s = Calibration.U, RatedRange_10nSv_h = Calibration.RatedRange
                };
            case WriteCalibrationDataRequest r:
                Calibration = (r.A_uSv_h, r.B_uSv_h_cps, r.U_s, r.RatedRange_10nSv_h);
                return null;
            case ReadLastCalibrationDateRequest:
                return new ReadLastCalibrationDateResponse { ReadLastCalibrationDate = LastCalibrated };
            case WriteLastCalibratedDateRequest r:
                LastCalibrated = r.CalibrationDate;
                return new WriteLastCalibratedDateResponse { CalibrationDate = LastCalibrated };
            case ReadCalibrationDueDateRequest:
                return new ReadCalibrationDueDateResponse { CalibrationDueDate = CalibrationDue };
            case WriteCalibrationDueDateRequest r:
                CalibrationDue = r.CalibrationDate;
                return new WriteCalibrationDueDateResponse { CalibrationDate = CalibrationDue };
            case ReadStatusRequest:
                return new ReadStatusResponse { Ptb = Ptb };
            case ReadMeasurementRequest:
                return new ReadMeasurementResponse { AccumulatedDose = AccumulatedDose, DoseRate = DoseRate, CountsPerSecond = CountsPerSecond };
            case ReadAccumulateDoseRequest:
                return new ReadAccumulateDoseResponse { AccumulatedDose = (int)AccumulatedDose };
            case ReadPeakDoseRateRequest:
                return new ReadPeakDoseRateResponse { PeakDoseRate = (int)PeakDoseRate };
            case ResetAccumulateDoseRequest:
                AccumulatedDose = 0;
                return null;
            case ResetPeakDoseRateRequest:
                PeakDoseRate = 0;
                return null;
            case ReadAccumulateDoseResetBehaviorRequest:
                return new ReadAccumulateDoseResetBehaviorResponse { Behavior = DoseResetBehavior, AllowOnDeviceReset = DoseResetAllowedOnDevice };
            case WriteAccumulateDoseResetBehaviorRequest r:
                (DoseResetBehavior, DoseResetAllowedOnDevice) = (r.Behavior, r.AllowOnDeviceReset);
                return new WriteAccumulateDoseResetBehaviorResponse { Behavior = r.Behavior, AllowOnDeviceReset = r.AllowOnDeviceReset };
            case ReadPeakDoseRateResetBehaviorRequest:
                return new ReadPeakDoseRateResetBehaviorResponse { Behavior = PeakDoseRateResetBehavior, AllowOnDeviceReset = PeakDoseRateResetAllowedOnDevice };
            case WritePeakDoseRateResetBehaviorRequest r:
                (PeakDoseRateResetBehavior, PeakDoseRateResetAllowedOnDevice) = (r.Behavior, r.AllowOnDeviceReset);
                return new WritePeakDoseRateResetBehaviorResponse { Behavior = r.Behavior, AllowOnDeviceReset = r.AllowOnDeviceReset };
            case ReadSensorsRequest:
                return new ReadSensorsResponse
                {
                    Temperature_uK = 29515, Humidity_percentx10 = 456, GforceX = 0, GforceY = 0, GforceZ = 1000, CurrentDoseRate_10nSv_h = DoseRate
                };
            case DeviceInfoRequest:
                return new DeviceInfoResponse { IsPtbSet = (byte)(Ptb ? 1 : 0), MelnolinSerial = SerialNumber, MCUSerial1 = SerialNumber ^ 0x5A5A5A5A };
            case PowerInfoRequest:
                return new PowerInfoResponse
                {
                    UsbPowerPresent = 1, BatteryMaxCapacity_mAh = BatteryCapacity_uAh / 1000,
                    BatteryCurrentCharge_mAh = (uint)(StateOfCharge / 1000), BatteryVoltage_uV = 3900000, BatteryChargeCurrent_uA = Charging ? 250000u : 0
                };
            case SetBatteryRequest r:
                BatteryCapacity_uAh = r.MaxCapacity_uAh;
                return null;
            case GpsInfoRequest:
                return new GpsInfoResponse { GpsState = 1, Latitude_mArcSec = 186_000_000, Longitude_mArcSec = -7_200_000, Satellites = 7 };
            case StartChargingRequest:
                Charging = true;
                return null;
            case StopChargingRequest:
                Charging = false;
                return null;
            case SetPowerStateRequest r:
                PowerState = (byte)r.Mode;
                return new SetPowerStateResponse { Mode = PowerState };
            case SetSimulationRequest r:
                if (r.SimulationMode == SimulationMode.DoseRate && r.Enabled != 0)
                    DoseRate = r.Value;
                return null;
            case DummyRadiationEventRequest r:
                AccumulatedDose += (uint)r.Value;
                return new DummyRadiationEventResponse { Value = r.Value, Bool = r.Bool };
            case ClearAllMemoryRequest { Key: ClearAllMemoryKey }:
                EventLog.Clear();
                (AccumulatedDose, PeakDoseRate, UserSyncPoint) = (0, 0, EventLogEntryPointer.Default);
                return null;
            case ReadLogSyncPointRequest:
                // Its setters are private: the response reads its own layout from the device's bytes.
                var latest = PointerAt(EventLog.Count);
                var syncPoint = new MemoryStream();
                syncPoint.WriteUInt32(latest.Revision);
                syncPoint.WriteUInt8(latest.Index);
                syncPoint.WriteUInt32(UserSyncPoint.Revision);
                syncPoint.WriteUInt8(UserSyncPoint.Index);
                syncPoint.Position = 0;
                var response = new ReadLogSyncPointResponse();
                response.Read(syncPoint);
                return response;
            case WriteLogSyncPointRequest r:
                UserSyncPoint = new EventLogEntryPointer(r.UserBlockRevision, r.UserEntryIndex);
                return null;
            case ResetRequest { Type: 1 }:
                // Answers first, then restarts into the bootloader.
                InBootloader = true;
                return null;
            case ReadDeviceEventLogEntriesRequest r:
                return EventLogPage(new EventLogEntryPointer(r.Revision, r.Index));
            default:
                // Tests of audio, haptics, LEDs, screen, pixels, brightness, reset: acknowledged; see Received.
                return null;
        }
    }

    private static EventLogEntryPointer PointerAt(int entry) => new((uint)((256 + entry) / 256), (byte)((256 + entry) % 256));

    private ReadDeviceEventLogEntriesResponse EventLogPage(EventLogEntryPointer requested)
    {
        var first = (int)Math.Clamp(requested.Position - 256, 0, EventLog.Count);
        var entries = EventLog.Skip(first).Take(EntriesPerPage).ToList();
        var next = entries.Count == 0 ? requested : PointerAt(first + entries.Count);
        return new ReadDeviceEventLogEntriesResponse
        {
            RequestedRevision = requested.Revision, RequestedIndex = requested.Index,
            NextRevision = next.Revision, NextIndex = next.Index,
            Data = entries.SelectMany(entry => entry).ToArray()
        };
    }

    // A worker's day in the log: sign-in, dose readings a minute apart, then a later session.
    private void FillEventLog()
    {
        byte[] Entry(DeviceEventLogEntryType type, uint timestamp, params byte[] payload) =>
            new[] { (byte)((byte)type | 0x80) }.Concat(BitConverter.GetBytes(timestamp)).Concat(payload).ToArray();

        var start = new DateTime(2024, 6, 3, 8, 0, 0, DateTimeKind.Utc).ToTimestamp();
        EventLog.Add(Entry(DeviceEventLogEntryType.ChangeUser, start, Guid.Parse("0f8fad5b-d9cb-469f-a165-70867728950e").ToByteArray()));
        for (uint minute = 0; minute < 10; minute++)
        {
            EventLog.Add(Entry(DeviceEventLogEntryType.Dose, start + 60 * minute, BitConverter.GetBytes(100 + 12 * minute)));
            EventLog.Add(Entry(DeviceEventLogEntryType.PeakDoseRate, start + 60 * minute, BitConverter.GetBytes(20 + minute)));
        }
        for (uint minute = 0; minute < 5; minute++)
            EventLog.Add(Entry(DeviceEventLogEntryType.Dose, start + 7200 + 60 * minute, BitConverter.GetBytes(5 + 3 * minute)));
    }

    public void Dispose()
    {
        _port.Close();
        _thread.Join(TimeSpan.FromSeconds(2));
    }
}
