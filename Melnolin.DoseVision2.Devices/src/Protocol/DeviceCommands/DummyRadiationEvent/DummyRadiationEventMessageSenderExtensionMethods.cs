/*
 * Adds a DummyRadiationEvent call to any IMessageSender, sending the shared command instance and
 * returning the typed response.
 */
using System.Threading;
using System.Threading.Tasks;
using Melnolin.DoseVision2.Devices.Connectivity;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.DummyRadiationEvent
{
    public static class DummyRadiationEventMessageSenderExtensionMethods
    {
        /// <summary>
        /// A null request is replaced by a default-constructed one, so callers may omit it
        /// entirely.
        /// </summary>
        public static Task<DummyRadiationEventResponse> DummyRadiationEvent(this IMessageSender connection, DummyRadiationEventRequest? request = null, CancellationToken cancellationToken = default) =>
            connection.Send(CommandMessages.DummyRadiationEvent, request ?? new(), cancellationToken);
    }
}
