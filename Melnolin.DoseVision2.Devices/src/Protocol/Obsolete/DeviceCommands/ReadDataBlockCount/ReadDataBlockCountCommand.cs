/*
 * Binds the ReadDataBlockCount request and response types into one command message that has a
 * fixed command code.
 */
namespace Melnolin.DoseVision2.Devices.Protocol.Obsolete.DeviceCommands.ReadDataBlockCount;

using System;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands;

[Obsolete]
public sealed record ReadDataBlockCountCommand : CommandMessage<ReadDataBlockCountRequest, ReadDataBlockCountResponse>
{
    /// <summary>
    /// Each instance gets the same code, taken from the ReadDataBlockCount enum member cast to
    /// byte.
    /// </summary>
    public ReadDataBlockCountCommand()
        : base((byte)DeviceCommandType.ReadDataBlockCount)
    {
    }
}
