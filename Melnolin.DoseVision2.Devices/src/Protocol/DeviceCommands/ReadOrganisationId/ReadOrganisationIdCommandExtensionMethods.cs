/*
 * Reads an organisation id through any message sender by sending the
 * CommandMessages.ReadOrganisationId command and returning just the Guid from its response.
 */
using Melnolin.DoseVision2.Devices.Connectivity;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadOrganisationId
{
    public static class ReadOrganisationIdCommandExtensionMethods
    {
        /// <summary>
        /// The token goes straight to Send, and ConfigureAwait(false) resumes without returning to
        /// the caller's context.
        /// </summary>
        public static async Task<Guid> ReadOrganisationId(
            this IMessageSender sender,
            CancellationToken cancellationToken = default
        ) =>
            (
                await sender
                    .Send(CommandMessages.ReadOrganisationId, cancellationToken)
                    .ConfigureAwait(false)
            ).OrganisationId;
    }
}
