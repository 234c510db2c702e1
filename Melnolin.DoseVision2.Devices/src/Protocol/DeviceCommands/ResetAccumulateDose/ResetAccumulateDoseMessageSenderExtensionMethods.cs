using Melnolin.DoseVision2.Devices.Connectivity;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ResetAccumulateDose;

/// <summary>
/// defines the message sender for sending reset accumulated dose command.
/// </summary>
public static class ResetAccumulateDoseMessageSenderExtensionMethods
{
    /// <summary>
    /// Resets the accumulate dose.
    /// </summary>
    /// <param name="connection">connected message sender</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>device status data</returns>
    public static Task<ResetAccumulateDoseResponse> ResetAccumulateDose(this IMessageSender connection, CancellationToken cancellationToken = default)
        => connection.Send(CommandMessages.ResetAccumulateDose, cancellationToken);
}
