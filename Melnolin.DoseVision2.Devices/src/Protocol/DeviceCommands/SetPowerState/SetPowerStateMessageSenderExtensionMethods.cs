/*
 * Adds SetPowerState calls to any IMessageSender. Both overloads end in Send with the shared
 * Common.CommandMessages.SetPowerState value, and the PowerState overload first wraps the mode in
 * a new request.
 */
using System.Threading;
using System.Threading.Tasks;
using Melnolin.DoseVision2.Devices.Connectivity;
using Melnolin.DoseVision2.Devices.Protocol.Enums;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.SetPowerState
{
    public static class SetPowerStateMessageSenderExtensionMethods
    {
        public static Task<SetPowerStateResponse> SetPowerState(this IMessageSender messageSender, SetPowerStateRequest request, CancellationToken cancellationToken = default(CancellationToken))
            => messageSender.Send<SetPowerStateRequest, SetPowerStateResponse>(Common.CommandMessages.SetPowerState, request, cancellationToken);
        
        /// <summary>
        /// Returns the response task typed as plain Task, so callers can await completion but not
        /// read the response.
        /// </summary>
        public static Task SetPowerState(this IMessageSender messageSender, PowerState powerState, CancellationToken cancellationToken = default(CancellationToken))
            => SetPowerState(messageSender, new SetPowerStateRequest { Mode = powerState }, cancellationToken);
    }
}
