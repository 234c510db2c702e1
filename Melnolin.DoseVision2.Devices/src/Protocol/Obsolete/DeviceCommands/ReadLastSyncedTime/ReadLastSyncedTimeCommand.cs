/*
 * Sends a device the read-last-sync-stamp command and unpacks its reply. GetLastSyncedTime calls
 * ReadLastSyncedTime, which hands the shared CommandMessages.ReadLastSyncedTime instance and a
 * request to IMessageSender.Send. The response's stamp and UTC offset come back as a tuple.
 */
using System.Threading;
using System.Threading.Tasks;
using Melnolin.DoseVision2.Devices.Connectivity;
using Melnolin.DoseVision2.Devices.Enums;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands;

namespace Melnolin.DoseVision2.Devices.Protocol.Obsolete.DeviceCommands.ReadLastSyncedTime;

[System.Obsolete]
public sealed record ReadLastSyncedTimeCommand : CommandMessage<ReadLastSyncedTimeRequest, ReadLastSyncStampResponse>
{
    /// <summary>
    /// Passes the ReadLastSyncStamp value, narrowed to a byte, to the base as this command's type
    /// code.
    /// </summary>
    public ReadLastSyncedTimeCommand()
        : base((byte)DeviceCommandType.ReadLastSyncStamp)
    {
    }

    private ReadLastSyncedTimeCommand(ReadLastSyncedTimeCommand original)
        : base(original)
    {
    }
}

public static class ReadLastSyncedTimeMessageSenderExtensionMethods
{
    /// <summary>
    /// A null request is replaced by a new default ReadLastSyncedTimeRequest, so callers may omit
    /// it.
    /// </summary>
    [System.Obsolete]
    public static Task<ReadLastSyncStampResponse> ReadLastSyncedTime(this IMessageSender connection, ReadLastSyncedTimeRequest? request = null, CancellationToken cancellationToken = default) =>
        connection.Send(CommandMessages.ReadLastSyncedTime, request ?? new ReadLastSyncedTimeRequest(), cancellationToken);

    [System.Obsolete]
    public static async Task<(System.DateTime LastSyncedTime, UtcOffset UtcOffset)> GetLastSyncedTime(this IMessageSender connection, CancellationToken cancellationToken = default)
    {
        // ConfigureAwait(false) lets the continuation run without returning to the caller's
        // synchronization context.
        var response = await connection.ReadLastSyncedTime(null, cancellationToken).ConfigureAwait(false);
        return (response.LastSyncStamp, response.UtcOffset);
    }
}
