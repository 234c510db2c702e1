/*
 * Pairs the ReadMeasurement request and response types with the ReadMeasurement command-type
 * value, cast to a byte.
 */
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadMeasurement
{
    public sealed record ReadMeasurementCommand() : CommandMessage<ReadMeasurementRequest, ReadMeasurementResponse>((byte)DeviceCommandType.ReadMeasurement);
};
