/*
 * Ties the accumulated-dose reset-behaviour request and response types to their command code,
 * giving senders one descriptor for this read.
 */
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadAccumulateDoseResetBehavior;

public sealed record ReadAccumulateDoseResetBehaviorCommand
    : CommandMessage<ReadAccumulateDoseResetBehaviorRequest, ReadAccumulateDoseResetBehaviorResponse>
{
    /// <summary>
    /// The command code comes from DeviceCommandType, so this record and the enum must stay in
    /// step.
    /// </summary>
    public ReadAccumulateDoseResetBehaviorCommand() : base((byte)DeviceCommandType.ReadAccumulateDoseResetBehavior)
    {
    }

    /// <summary>
    /// Lets with-expressions clone the record through the base copy logic.
    /// </summary>
    private ReadAccumulateDoseResetBehaviorCommand(ReadAccumulateDoseResetBehaviorCommand original) : base(original)
    {
    }
}
