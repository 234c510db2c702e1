/*
 * Pairs the ReadPeakDoseRate request and response types with the ReadPeakDoseRate command-type
 * value, cast to a byte.
 */
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadPeakDoseRate
{
    public sealed record ReadPeakDoseRateCommand() : CommandMessage<ReadPeakDoseRateRequest, ReadPeakDoseRateResponse>((byte)DeviceCommandType.ReadPeakDoseRate);
};
