/*
 * Declares the message type for reading a device's timed count, pairing its request and response
 * records with the ReadTimedCount code passed to the base as a byte.
 */
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands;

namespace Melnolin.DoseVision2.Devices.Protocol.Obsolete.DeviceCommands.ReadTimedCount;

[System.Obsolete]
public sealed record ReadTimedCountCommand : CommandMessage<ReadTimedCountRequest, ReadTimedCountResponse>
{
    public ReadTimedCountCommand()
        : base((byte)DeviceCommandType.ReadTimedCount)
    {
    }

    private ReadTimedCountCommand(ReadTimedCountCommand original)
        : base(original)
    {
    }
}
