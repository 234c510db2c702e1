/*
 * Declares the read-string-data command, binding its request and response types to the
 * ReadStringData command code.
 */
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadStringData;

public sealed record ReadStringDataCommand()
  : CommandMessage<ReadStringDataRequest, ReadStringDataResponse>((byte)DeviceCommandType.ReadStringData);
