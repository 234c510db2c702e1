/*
 * Reads and writes single device settings over an IMessageSender. Every typed reader funnels
 * through ReadDeviceSetting, which wraps the setting in a ReadDeviceSettingsRequest and sends it
 * through ReadDeviceSettings. It then returns the response's raw uint Value. Callers either cast
 * that number to an enum or return it unchanged, while writing the operating mode takes the
 * separate WriteDeviceSettings path.
 */
using System.Threading;
using System.Threading.Tasks;
using Melnolin.DoseVision2.Devices.Connectivity;
using Melnolin.DoseVision2.Devices.Enums;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.WriteDeviceSettings;
using Melnolin.DoseVision2.Devices.Protocol.Enums;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadDeviceSettings
{
    public static class ReadDeviceSettingsMessageSenderExtensionMethods
    {
        private const byte COMMAND_NUMBER = 3;

        /// <summary>
        /// The enum cast does not check that the number is a defined member, so an unknown code
        /// from the device comes back as an unnamed DoseUnitBase value.
        /// </summary>
        public static async Task<DoseUnitBase> ReadDoseUnitBase(this IMessageSender connection, CancellationToken cancellationToken = default)
        {
            return (DoseUnitBase)await connection.ReadDeviceSetting(DeviceSetting.DoseDisplayUnit, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// The four alarm-level readers differ only in which setting they request, and each returns
        /// the stored number as is.
        /// </summary>
        public static Task<uint> ReadDoseAlarmLevel1(this IMessageSender connection, CancellationToken cancellationToken = default)
        {
            return connection.ReadDeviceSetting(DeviceSetting.AccumulatedDoseAlarmLevel1, cancellationToken);
        }

        public static Task<uint> ReadDoseAlarmLevel2(this IMessageSender connection, CancellationToken cancellationToken = default)
        {
            return connection.ReadDeviceSetting(DeviceSetting.AccumulatedDoseAlarmLevel2, cancellationToken);
        }

        public static Task<uint> ReadDoseAlarmLevel3(this IMessageSender connection, CancellationToken cancellationToken = default)
        {
            return connection.ReadDeviceSetting(DeviceSetting.AccumulatedDoseAlarmLevel3, cancellationToken);
        }

        public static Task<uint> ReadDoseAlarmLevel4(this IMessageSender connection, CancellationToken cancellationToken = default)
        {
            return connection.ReadDeviceSetting(DeviceSetting.AccumulatedDoseAlarmLevel4, cancellationToken);
        }

        public static async Task<OperatingModes> ReadOperatingMode(this IMessageSender connection, CancellationToken cancellationToken = default)
        {
            // Reads OperatingMode, the setting WriteOperationMode writes, so a written mode reads
            // back.
            var operatingMode = await connection.ReadDeviceSetting(DeviceSetting.OperatingMode, cancellationToken);

            // A raw 0 is reported as DosimeterOrSurveyMode, and any other number is cast directly.
            // For example, a device answering 0 yields DosimeterOrSurveyMode.
            if (operatingMode == 0)
            {
                return OperatingModes.DosimeterOrSurveyMode;
            }

            return (OperatingModes)operatingMode;
        }

        /// <summary>
        /// The mode is sent as its underlying number, which is the inverse of the cast in
        /// ReadOperatingMode.
        /// </summary>
        public static Task WriteOperationMode(this IMessageSender connection, OperatingModes operatingMode, CancellationToken cancellationToken = default)
        {
            return connection.WriteDeviceSettings(new WriteDeviceSettingsRequest() { Setting = DeviceSetting.OperatingMode, Value = (uint)operatingMode }, cancellationToken);
        }

        /// <summary>
        /// Awaits the full response and discards everything except Value, so any other response
        /// fields are lost to callers of this helper.
        /// </summary>
        public static async Task<uint> ReadDeviceSetting(this IMessageSender connection, DeviceSetting setting, CancellationToken cancellationToken = default)
        {
            var response = await connection.ReadDeviceSettings(new ReadDeviceSettingsRequest { Setting = setting }, cancellationToken).ConfigureAwait(false);
            return response.Value;
        }
        
        public static Task<ReadDeviceSettingsResponse> ReadDeviceSettings(this IMessageSender connection, ReadDeviceSettingsRequest? request = null, CancellationToken cancellationToken = default)
        {
            // A null request is replaced by a new request with default property values, so the
            // command is always sent with a non-null payload.
            return connection.Send(CommandMessages.ReadDeviceSettings, request ?? new ReadDeviceSettingsRequest(), cancellationToken);
        }
    }
}
