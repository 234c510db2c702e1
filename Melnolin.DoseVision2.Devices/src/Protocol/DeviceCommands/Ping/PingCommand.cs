using Melnolin.DoseVision2.Devices.Connectivity;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Ping;

/// <summary>
///     Instructs unit to respond with ACK or NACK to determine if connection is OK.
/// </summary>
public sealed record PingCommand : CommandMessage<PingRequest, PingResponse>
{
    /// <inheritdoc cref="PingCommand"/>
    public PingCommand ()
        : base ( (byte)DeviceCommandType.Ping )
    { }

    /// <summary>
    /// Record copy constructor, used when a with expression clones this command. It stays private
    /// so callers create commands only through the public constructor, which fixes the command code
    /// at 0x00. Chaining to the base copy constructor carries over all state held by
    /// CommandMessage, including the command code. If it chained to another base constructor
    /// instead, a copy could lose or reset that state. That would make clones differ from the
    /// original command.
    /// </summary>
    private PingCommand ( PingCommand original )
        : base ( original )
    { }
}

/// <summary>
///     Provides extension methods for the <see cref="PingCommand"/>.
/// </summary>
public static class PingMessageSenderExtensionMethods
{
    /// <summary>
    ///     Sends a <see cref="PingCommand"/> via the <see cref="IMessageSender"/>.
    /// </summary>
    /// <param name="connection">Connection to the device.</param>
    /// <param name="cancellationToken"><see cref="CancellationToken"/> to see if operation should be canceled.</param>
    /// <returns>A <see cref="Task"/> that can be awaited to get the result of the command.</returns>
    public static Task<PingResponse> Ping (
        this IMessageSender connection, CancellationToken cancellationToken = default )
        => connection.Send ( CommandMessages.Ping, cancellationToken );

    /// <summary>
    ///     Sends a <see cref="PingCommand"/> via the <see cref="IMessageSender"/>.
    ///     <para>This does not retry and has a fast timeout.</para>
    /// </summary>
    /// <param name="connection">Connection to the device.</param>
    /// <param name="cancellationToken"><see cref="CancellationToken"/> to see if operation should be canceled.</param>
    /// <returns>A <see cref="Task"/> that can be awaited to get the result of the command.</returns>
    public static Task<PingResponse> FastPing (
        this IMessageSender connection, CancellationToken cancellationToken = default )
        => connection.Send (
            CommandMessages.Ping,
            new SendOptions
            {
                TransmitReceiveDelay = 0x00, Timeout = 100, Retries = 0x00, RetryDelay = 0x00, FlushAfterTransmit = true
            },
            cancellationToken );
}
