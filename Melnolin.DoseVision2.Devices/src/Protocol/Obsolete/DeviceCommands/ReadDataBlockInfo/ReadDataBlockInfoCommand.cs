/*
 * Binds the ReadDataBlockInfo request and response types into one command message that has a fixed
 * command code.
 */
namespace Melnolin.DoseVision2.Devices.Protocol.Obsolete.DeviceCommands.ReadDataBlockInfo;

using System;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands;

[Obsolete]
public sealed record ReadDataBlockInfoCommand : CommandMessage<ReadDataBlockInfoRequest, ReadDataBlockInfoResponse>
{
    /// <summary>
    /// The command code is the ReadDataBlockInfo enum member, cast to byte.
    /// </summary>
    public ReadDataBlockInfoCommand()
        : base((byte)DeviceCommandType.ReadDataBlockInfo)
    {
    }
}
