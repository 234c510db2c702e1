/*
 * Declares the message type for reading a device's remaining storage, pairing the serial request
 * and response records with the ReadStorageRemaining command code.
 */
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands;

namespace Melnolin.DoseVision2.Devices.Protocol.Obsolete.DeviceCommands.ReadStorageRemaining;

/// <summary>
///     Record that represents handling a read storage remaining command.
/// </summary>
[System.Obsolete]
public sealed record ReadStorageRemainingCommand : CommandMessage<SerialReadStorageRemainingRequest, SerialReadStorageRemainingResponse>
{
    public ReadStorageRemainingCommand()
        : base((byte)DeviceCommandType.ReadStorageRemaining)
    {
    }

    /// <summary>
    /// Copy constructor that a record uses for with expressions; it only forwards to the base copy.
    /// </summary>
    private ReadStorageRemainingCommand(ReadStorageRemainingCommand original)
        : base(original)
    {
    }
}
