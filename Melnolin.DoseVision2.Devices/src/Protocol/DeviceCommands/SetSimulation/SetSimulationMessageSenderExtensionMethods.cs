/*
 * Adds a SetSimulation call to any IMessageSender by forwarding the request and cancellation token
 * to Send with the shared Common.CommandMessages.SetSimulation value, and returns the typed
 * response task.
 */
using System.Threading;
using System.Threading.Tasks;
using Melnolin.DoseVision2.Devices.Connectivity;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.SetSimulation
{
    public static class SetSimulationMessageSenderExtensionMethods
    {
        public static Task<SetSimulationResponse> SetSimulation(this IMessageSender messageSender, SetSimulationRequest request, CancellationToken cancellationToken = default(CancellationToken))
            => messageSender.Send<SetSimulationRequest, SetSimulationResponse>(Common.CommandMessages.SetSimulation, request, cancellationToken);
    }
}
