using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadWriteClock;

/// <summary>
/// defines the read/write clock command.
/// </summary>
/// <seealso cref="CommandMessage{ReadWriteClockRequest,ReadWriteClockResponse}" />
public sealed record ReadWriteClockCommand() : CommandMessage<ReadWriteClockRequest, ReadWriteClockResponse>((byte)DeviceCommandType.ReadWriteClockSettings);
