using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ResetAccumulateDose;

/// <summary>
/// defines the reset accumulated dose command.
/// </summary>
/// <seealso cref="Common.CommandMessage{ResetAccumulateDoseRequest,ResetAccumulateDoseResponse}" />
public sealed record ResetAccumulateDoseCommand() : CommandMessage<ResetAccumulateDoseRequest, ResetAccumulateDoseResponse>((byte)DeviceCommandType.ResetAccumulateDose);
