/*
 * Sends a caller-built WriteUserRequest through an IMessageSender with the shared WriteUser
 * command and hands the device's WriteUserResponse back to the awaiting caller.
 */
using Melnolin.DoseVision2.Devices.Connectivity;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.WriteUser;

public static class WriteUserMessageSenderExtensionMethods
{
    public static Task<WriteUserResponse> WriteUser(this IMessageSender connection,
        WriteUserRequest request, CancellationToken cancellationToken = default)
    {
        return connection.Send(CommandMessages.WriteUser, request, cancellationToken);
    }
}
