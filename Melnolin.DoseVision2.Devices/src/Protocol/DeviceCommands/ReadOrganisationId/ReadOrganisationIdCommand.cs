/*
 * Declares the organisation-id read as a command whose request and response types share one
 * command-type value, cast to a byte.
 */
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadOrganisationId
{
    public sealed record ReadOrganisationIdCommand()
    : CommandMessage<ReadOrganisationIdRequest, ReadOrganisationIdResponse>((byte)DeviceCommandType.ReadOrganisationId) { }
}
