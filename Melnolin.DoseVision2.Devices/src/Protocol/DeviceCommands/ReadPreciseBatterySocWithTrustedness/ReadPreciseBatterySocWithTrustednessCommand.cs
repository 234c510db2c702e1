/*
 * Pairs the ReadPreciseBatterySocWithTrustedness request and response types with their
 * command-type value, which the base record receives narrowed to a byte for the message.
 */
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadPreciseBatterySocWithTrustedness
{
    public sealed record ReadPreciseBatterySocWithTrustednessCommand() : CommandMessage<ReadPreciseBatterySocWithTrustednessRequest, ReadPreciseBatterySocWithTrustednessResponse>((byte)DeviceCommandType.ReadPreciseBatterySocWithTrustedness);
}
