/*
 * Binds the ReadDataBlockBytes request and response types into one command message that has a
 * fixed command code.
 */
namespace Melnolin.DoseVision2.Devices.Protocol.Obsolete.DeviceCommands.ReadDataBlockBytes;

using System;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands;

[Obsolete]
public sealed record ReadDataBlockBytesCommand : CommandMessage<ReadDataBlockBytesRequest, ReadDataBlockBytesResponse>
{
    /// <summary>
    /// Takes no arguments and casts the enum member to its byte command code.
    /// </summary>
    public ReadDataBlockBytesCommand()
        : base((byte)DeviceCommandType.ReadDataBlockBytes)
    {
    }
}
