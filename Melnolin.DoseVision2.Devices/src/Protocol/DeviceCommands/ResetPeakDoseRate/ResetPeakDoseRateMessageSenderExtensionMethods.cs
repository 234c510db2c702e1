using Melnolin.DoseVision2.Devices.Connectivity;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ResetPeakDoseRate;

/// <summary>
/// defines the message send extension methods for reset peak dose rate message.
/// </summary>
public static class ResetPeakDoseRateMessageSenderExtensionMethods
{
    /// <summary>
    /// Resets the PEAK dose rate.
    /// </summary>
    /// <param name="connection">connected message sender</param>
    /// <param name="request">The request.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>device status data</returns>
    public static Task<ResetPeakDoseRateResponse> ResetPeakDoseRate(this IMessageSender connection, ResetPeakDoseRateRequest? request = null, CancellationToken cancellationToken = default)
        => connection.Send(CommandMessages.ResetPeakDoseRate, request ?? new(), cancellationToken);
}
