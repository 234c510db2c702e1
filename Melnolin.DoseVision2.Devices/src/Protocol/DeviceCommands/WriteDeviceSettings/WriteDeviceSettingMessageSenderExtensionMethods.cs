/*
 * Sends the write-device-settings command through an IMessageSender. A caller can pass a prepared
 * request, or pass a single setting and its value to be wrapped into one.
 */
namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.WriteDeviceSettings
{
using System.Threading;
using System.Threading.Tasks;
using Melnolin.DoseVision2.Devices.Connectivity;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.Enums;

public static class WriteDeviceSettingMessageSenderExtensionMethods
{
	public static Task<WriteDeviceSettingsResponse> WriteDeviceSettings(
		this IMessageSender connection,
		WriteDeviceSettingsRequest? request = default,
		CancellationToken cancellationToken = default)
	{
		// A null request is replaced by a default-constructed one, so the command is still sent.
		return connection.Send(
			CommandMessages.WriteDeviceSettings,
			request ?? new(),
			cancellationToken);
	}

	/// <summary>
	/// Returns a plain Task, so the device response is dropped.
	/// </summary>
	public static Task WriteDeviceSetting(
		this IMessageSender connection,
		DeviceSetting valueType,
		uint value,
		CancellationToken cancellationToken = default)
	{
		return connection.WriteDeviceSettings(
			new()
			{
				Setting = valueType,
				Value = value,
			},
			cancellationToken);
	}
}
}
