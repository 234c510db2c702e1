/*
 * The organisation-id request has no payload, so Read and Write neither consume nor emit any
 * stream bytes.
 */
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadOrganisationId
{
    public sealed record ReadOrganisationIdRequest : IMessage
    {
        public void Read(Stream stream) { }

        public void Write(Stream stream) { }
    }
}
