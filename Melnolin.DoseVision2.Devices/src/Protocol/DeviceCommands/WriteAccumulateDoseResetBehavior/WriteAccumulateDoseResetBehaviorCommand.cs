/*
 * Declares a sealed command record whose generic arguments pair the accumulate-dose reset behavior
 * request type with its response type.
 */
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.WriteAccumulateDoseResetBehavior;

public sealed record WriteAccumulateDoseResetBehaviorCommand
    : CommandMessage<WriteAccumulateDoseResetBehaviorRequest, WriteAccumulateDoseResetBehaviorResponse>
{
    /// <summary>
    /// The constructor takes no arguments, so every instance passes the same byte-cast enum value
    /// to the base.
    /// </summary>
    public WriteAccumulateDoseResetBehaviorCommand() : base((byte)DeviceCommandType.WriteAccumulateDoseResetBehavior)
    {
    }
}
