using System;
using Melnolin.DoseVision2.Devices.Connectivity;
using Melnolin.DoseVision2.Devices.Models;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadOrganisationId;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadUser;

/// <summary>
/// defines the message sender extension methods for reading user from a PED device.
/// </summary>
public static class ReadUserMessageSenderExtensionMethods
{
    /// <summary>
    /// Reads the user.
    /// </summary>
    /// <param name="connection">connected message sender</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>device status data</returns>
    public static Task<ReadUserResponse> ReadUser(this IMessageSender connection, CancellationToken cancellationToken = default)
        => connection.Send(CommandMessages.ReadUser, cancellationToken);

    /// <summary>
    /// Reads PED device user info over a serial connection.
    /// </summary>
    /// <param name="connection">The connection.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>device user</returns>
    public static async Task<DeviceUser?> SerialReadPedUserInfoAsync(this IDeviceConnection connection, CancellationToken cancellationToken = default)
    {
        // The organisation id comes from a separate command sent before the user read, so one call
        // costs two round trips, and a failure in either one fails the whole read.
        var organisationId = await connection
                                        .ReadOrganisationId(cancellationToken)
                                        .ConfigureAwait(false);

        // The user read uses the same connection, so the two commands are awaited one after the
        // other and never overlap.
        var userResponse = await connection
                                .ReadUser(cancellationToken)
                                .ConfigureAwait(false);

        // The display name comes from a fixed-length field padded with NUL characters. Only NULs
        // at either end are stripped; spaces are kept, and a name made only of padding becomes an
        // empty string.
        var name = userResponse.DisplayName.Trim('\0');

        // A DeviceUser is always built here even though the return type allows null, so callers of
        // this path never receive null.
        return new DeviceUser
        {
            OrganisationId = organisationId,
            DisplayName    = name,
            UserId         = userResponse.Id,
        };
    }
}
