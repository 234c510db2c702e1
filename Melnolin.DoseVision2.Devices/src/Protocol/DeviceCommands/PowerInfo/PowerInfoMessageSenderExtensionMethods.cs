/*
 * Adds a PowerInfo call to any IMessageSender by sending a new PowerInfoRequest through the shared
 * CommandMessages.PowerInfo descriptor and returning the typed reply.
 */
using Melnolin.DoseVision2.Devices.Connectivity;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.PowerInfo;

/// <summary>
/// As extension methods, these helpers appear on every IMessageSender once this namespace is
/// imported.
/// </summary>
public static class PowerInfoMessageSenderExtensionMethods
{
    /// <summary>
    /// 0x3A: Queries power source information from the device
    /// </summary>
    public static Task<PowerInfoResponse> PowerInfo(this IMessageSender messageSender, CancellationToken cancellationToken = default) =>
        messageSender.Send(CommandMessages.PowerInfo, new PowerInfoRequest(), cancellationToken);
}
