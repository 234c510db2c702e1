/*
 * Pairs the ReadPeakDoseRateResetBehavior request and response types with their command-type
 * value, which the base record receives narrowed to a byte.
 */
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadPeakDoseRateResetBehavior
{
    public sealed record ReadPeakDoseRateResetBehaviorCommand() : CommandMessage<ReadPeakDoseRateResetBehaviorRequest, ReadPeakDoseRateResetBehaviorResponse>((byte)DeviceCommandType.ReadPeakDoseRateResetBehavior);
}
