using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadAccumulateDoseResetBehavior;

/// <summary>
/// This command is used to request the accumulated dose reset behavior, it has no arguments
/// </summary>
public sealed record ReadAccumulateDoseResetBehaviorRequest : Message
{
}
