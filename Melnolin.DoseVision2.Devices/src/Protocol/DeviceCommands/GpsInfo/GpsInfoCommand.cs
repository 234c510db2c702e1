using Melnolin.DoseVision2.Devices.Connectivity;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.GpsInfo;

/// <summary>
///     Provides an object that represents a GPS Information command.
/// </summary>
public sealed record GpsInfoCommand : CommandMessage<GpsInfoRequest, GpsInfoResponse>
{
    /// <inheritdoc cref="GpsInfoCommand"/>
    public GpsInfoCommand ()
        : base ( (byte)DeviceCommandType.GpsInfo )
    {
    }

    /// <summary>
    /// Copy constructor used by with expressions on this sealed record. It is private so the
    /// command code 0x3b is set only by the public constructor. Passing the original to the base
    /// copy constructor keeps the base state in the clone, so it sends the same command.
    /// </summary>
    private GpsInfoCommand ( GpsInfoCommand original ) : base ( original )
    {
    }
}

/// <summary>
///     Represents the <see cref="GpsInfoMessageSenderExtensionMethods"/>
/// </summary>
public static class GpsInfoMessageSenderExtensionMethods
{
    /// <summary>
    ///     Sends a <see cref="GpsInfoCommand"/> via the <see cref="IMessageSender"/>.
    /// </summary>
    /// <param name="messageSender">Connection to the device.</param>
    /// <param name="cancellationToken"><see cref="CancellationToken"/> to see if operation should be canceled.</param>
    /// <returns>A <see cref="Task"/> that can be awaited to get the result of the command.</returns>
    public static Task<GpsInfoResponse> GpsInfo ( this IMessageSender messageSender,
        CancellationToken cancellationToken = default )
        => messageSender.Send ( CommandMessages.GpsInfo, cancellationToken );
}
