/*
 * Writes an organisation id to a device through any IMessageSender and unwraps the Guid from the
 * typed response.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

using Melnolin.DoseVision2.Devices.Connectivity;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.WriteOrganisationId
{
    public static class WriteOrganisationIdCommandExtensionMethods
    {
        public static async Task<Guid> WriteOrganisationId(this IMessageSender sender, Guid organisationId, CancellationToken cancellationToken = default)
        {
            // ConfigureAwait(false) keeps the continuation off the caller's synchronization
            // context.
            WriteOrganisationIdResponse response = await sender.Send(CommandMessages.WriteOrganisationId, new WriteOrganisationIdRequest { OrganisationId = organisationId }, cancellationToken).ConfigureAwait(false);

            // Returns the id carried by the response, not the argument that was passed in.
            return response.OrganisationId;
        }
    }
}
