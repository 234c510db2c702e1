using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.WriteStringData;

/// <summary>
/// Command that provides the ability to write a single string variable per message.
///
/// The messages contain a one byte command indicator.
/// </summary>
public sealed record WriteStringDataCommand : CommandMessage<WriteStringDataRequest, WriteStringDataResponse>
{
    /// <summary>
    /// 0x06 is the one-byte command indicator. Each message carries one string, selected by its
    /// StringIdentifier.
    /// </summary>
    public WriteStringDataCommand() : base((byte)DeviceCommandType.WriteStringData)
    {
    }
}
