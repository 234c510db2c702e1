/*
 * Defines the DummyRadiationEvent command message, pairing its request and response types with the
 * DummyRadiationEvent command code byte.
 */
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.DummyRadiationEvent
{
    public sealed record DummyRadiationEventCommand : CommandMessage<DummyRadiationEventRequest, DummyRadiationEventResponse>
    {
        public DummyRadiationEventCommand() : base((byte)DeviceCommandType.DummyRadiationEvent)
        {
        }
    }
}
