/*
 * Pairs the accumulated-dose request and response types with the ReadAccumulateDose command code.
 */
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadAccumulateDose;

public sealed record ReadAccumulateDoseCommand
    : CommandMessage<ReadAccumulateDoseRequest, ReadAccumulateDoseResponse>
{
    /// <summary>
    /// The enum value is cast to byte because the base record takes the raw command code.
    /// </summary>
    public ReadAccumulateDoseCommand() : base((byte)DeviceCommandType.ReadAccumulateDose)
    {
    }

    private ReadAccumulateDoseCommand(ReadAccumulateDoseCommand original) : base(original)
    {
    }
}
