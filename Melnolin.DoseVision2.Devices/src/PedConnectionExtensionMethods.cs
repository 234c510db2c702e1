/*
 * Extension methods that turn each device command into one typed request/response exchange through
 * IDeviceConnection.Send. Each method pairs a CommandMessages identifier with a request type and
 * the response type expected back. The two calibration-date writers extend IPedDevice and go
 * through its Connection property, while the rest extend IDeviceConnection directly. Commands with
 * arguments build a request object from them, and commands without arguments use a Send overload
 * that takes only the command identifier. No state is kept here: each call is independent, and the
 * cancellation token is passed straight to Send.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Threading.Tasks;
using Melnolin.DoseVision2.Devices.Connectivity;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.DeviceInfo;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.FillScreen;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.PowerInfo;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadAccumulateDoseResetBehavior;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadSensors;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadStringData;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.SetBattery;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.StartCharging;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.StopCharging;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.TestAudio;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.TestHaptic;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.WriteAccumulateDoseResetBehavior;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.WriteCalibrationDueDate;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.WriteLastCalibratedDate;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.WritePeakDoseRateResetBehavior;
using Melnolin.DoseVision2.Devices.Protocol.Enums;

namespace Melnolin.DoseVision2.Devices
{
    /// <summary>
    /// These methods are probably excluded from code coverage. Extract complicated things, if they become complicated, and test them. 
    /// Don't include complicated things in this class though, as it will not be included in code coverage, as the class is decorated as having no coverage. 
    /// Keep this for send and receive extension methods only.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public static class PedConnectionExtensionMethods
    {
        /// <summary>
        /// Puts the date into the request's CalibrationDate property and sends it over the device's
        /// Connection.
        /// </summary>
        public static Task WriteCalibrationDueDate(this IPedDevice pedDevice, DateTime date, CancellationToken cancellationToken = default)
        {
            // The task from Send is returned typed as plain Task. Awaiting it still waits for the
            // whole exchange, but callers never see the response object.
            return pedDevice.Connection.Send<WriteCalibrationDueDateRequest, WriteCalibrationDueDateResponse>(
                CommandMessages.WriteCalibrationDueDate, new WriteCalibrationDueDateRequest { CalibrationDate = date }, cancellationToken);
        }

        /// <summary>
        /// Sets the same CalibrationDate property as WriteCalibrationDueDate. The two writes differ
        /// only in request type and command identifier, so pairing the wrong identifier with the
        /// wrong type would write the other date.
        /// </summary>
        public static Task WriteLastCalibratedDate(this IPedDevice pedDevice, DateTime date, CancellationToken cancellationToken = default)
        {
            return pedDevice.Connection.Send<WriteLastCalibratedDateRequest, WriteLastCalibratedDateResponse>(
                CommandMessages.WriteLastCalibratedDate, new WriteLastCalibratedDateRequest { CalibrationDate = date }, cancellationToken);
        }

        /// <summary>
        /// Unlike the date writers, this extends the connection itself, so it can be called before
        /// any IPedDevice wraps it.
        /// </summary>
        public static async Task<string?> SerialReadStringDataAsync(this IDeviceConnection connection, StringIdentifier readStringType, CancellationToken cancellationToken = default)
        {
            // ConfigureAwait(false) keeps the continuation off the caller's context, so blocking
            // on this task from a UI thread does not deadlock.
            var response = await connection.Send<ReadStringDataRequest, ReadStringDataResponse>(
                CommandMessages.ReadStringData, new ReadStringDataRequest { ReadStringType = readStringType }, cancellationToken).ConfigureAwait(false);

            // Trim('\0') strips NUL characters only at both ends. For example, "ABC\0\0\0" becomes
            // "ABC". A string made entirely of NULs becomes an empty string rather than null. A
            // null StringValue short-circuits through ?. and returns null.
            return response.StringValue?.Trim('\0');
        }

        public static Task<ReadSensorsResponse> ReadSensorsAsync(this IDeviceConnection connection, CancellationToken cancellationToken = default)
        {
            // Takes the overload without a request argument, so Send is left to supply whatever
            // ReadSensorsRequest it needs.
            return connection.Send<ReadSensorsRequest, ReadSensorsResponse>(CommandMessages.ReadSensors, cancellationToken);
        }

        public static Task<TestAudioResponse> TestAudioAsync(this IDeviceConnection connection, bool enable, CancellationToken cancellationToken = default)
        {
            // The enable flag goes through the request's constructor rather than an initializer.
            return connection.Send<TestAudioRequest, TestAudioResponse>(
                CommandMessages.TestAudio, new TestAudioRequest(enable), cancellationToken);
        }

        public static Task<TestHapticResponse> TestHapticAsync(this IDeviceConnection connection, bool enable, CancellationToken cancellationToken = default)
        {
            // Same shape as TestAudioAsync, with only the request/response types and command
            // identifier changed.
            return connection.Send<TestHapticRequest, TestHapticResponse>(
                CommandMessages.TestHaptic, new TestHapticRequest(enable), cancellationToken);
        }

        public static Task<FillScreenResponse> FillScreenAsync(this IDeviceConnection connection, byte red, byte green, byte blue, CancellationToken cancellationToken = default)
        {
            // Each colour channel is a byte, so values are limited to 0–255 by the parameter types
            // and need no range check here.
            return connection.Send<FillScreenRequest, FillScreenResponse>(
                CommandMessages.FillScreen, new FillScreenRequest(red, green, blue), cancellationToken);
        }

        public static Task<StartChargingResponse> StartChargingAsync(this IDeviceConnection connection, CancellationToken cancellationToken = default)
        {
            // Parameterless command, so no request object is built here.
            return connection.Send<StartChargingRequest, StartChargingResponse>(CommandMessages.StartCharging, cancellationToken);
        }

        public static Task<StopChargingResponse> StopChargingAsync(this IDeviceConnection connection, CancellationToken cancellationToken = default)
        {
            // Mirrors StartChargingAsync with the stop command identifier and types.
            return connection.Send<StopChargingRequest, StopChargingResponse>(CommandMessages.StopCharging, cancellationToken);
        }

        public static Task<DeviceInfoResponse> DeviceInfoAsync(this IDeviceConnection connection, CancellationToken cancellationToken = default)
        {
            return connection.Send<DeviceInfoRequest, DeviceInfoResponse>(CommandMessages.DeviceInfo, cancellationToken);
        }

        public static Task<PowerInfoResponse> PowerInfoAsync(this IDeviceConnection connection, CancellationToken cancellationToken = default)
        {
            return connection.Send<PowerInfoRequest, PowerInfoResponse>(CommandMessages.PowerInfo, cancellationToken);
        }

        /// <summary>
        /// The type byte and charge_uAh value go unchanged into the SetBatteryRequest constructor.
        /// No validation happens at this layer.
        /// </summary>
        public static Task<SetBatteryResponse> SetBatteryAsync(this IDeviceConnection connection, byte type, uint charge_uAh, CancellationToken cancellationToken = default)
        {
            return connection.Send<SetBatteryRequest, SetBatteryResponse>(
                CommandMessages.SetBattery, new SetBatteryRequest(type, charge_uAh), cancellationToken);
        }

        /// <summary>
        /// The method name says "Accumulated" while the protocol types say "Accumulate". Search for
        /// both spellings when tracing this command.
        /// </summary>
        public static Task WriteAccumulatedDoseResetBehavior(this IDeviceConnection connection, DeviceAccumulatedDoseResetBehavior resetBehavior, bool allowOnDeviceReset, CancellationToken cancellationToken = default)
        {
            // Both settings travel in a single request, so neither can be changed without also
            // sending the other.
            return connection.Send<WriteAccumulateDoseResetBehaviorRequest, WriteAccumulateDoseResetBehaviorResponse>(
                CommandMessages.WriteAccumulateDoseResetBehavior, new WriteAccumulateDoseResetBehaviorRequest { Behavior = resetBehavior, AllowOnDeviceReset = allowOnDeviceReset }, cancellationToken);
        }

        /// <summary>
        /// Like the accumulated-dose writer, this returns plain Task and drops the response.
        /// </summary>
        public static Task WritePeakDoseRateResetBehavior(this IDeviceConnection connection, DevicePeakDoseRateResetBehavior behavior, bool allowOnDeviceReset, CancellationToken cancellationToken = default)
        {
            return connection.Send<WritePeakDoseRateResetBehaviorRequest, WritePeakDoseRateResetBehaviorResponse>(
                CommandMessages.WritePeakDoseRateResetBehavior, new WritePeakDoseRateResetBehaviorRequest { Behavior = behavior, AllowOnDeviceReset = allowOnDeviceReset }, cancellationToken);
        }

        /// <summary>
        /// Returns a tuple instead of the response type, so callers depend only on the two values
        /// and not on ReadAccumulateDoseResetBehaviorResponse.
        /// </summary>
        public static async Task<(DeviceAccumulatedDoseResetBehavior behavior, bool allowOnDeviceReset)> ReadAccumulatedDoseResetBehavior(this IDeviceConnection connection, CancellationToken cancellationToken = default)
        {
            // The response must be awaited here because its fields are read on the next line.
            var response = await connection.Send<ReadAccumulateDoseResetBehaviorRequest, ReadAccumulateDoseResetBehaviorResponse>(CommandMessages.ReadAccumulateDoseResetBehavior, cancellationToken).ConfigureAwait(false);
            // Unpacks Behavior and AllowOnDeviceReset in the same order that
            // WriteAccumulatedDoseResetBehavior takes them.
            return (response.Behavior, response.AllowOnDeviceReset);
        }
    }
}
