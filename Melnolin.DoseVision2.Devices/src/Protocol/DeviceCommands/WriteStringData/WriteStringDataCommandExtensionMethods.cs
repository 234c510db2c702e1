/*
 * Wraps a string identifier and value in a WriteStringDataRequest and sends it through an
 * IMessageSender using the shared WriteStringData command.
 */
using Melnolin.DoseVision2.Devices.Connectivity;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.Enums;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.WriteStringData;

public static class WriteStringDataCommandExtensionMethods
{
    public static Task WriteStringData(this IMessageSender messageSender,
        StringIdentifier identifier,
        string value, CancellationToken cancellationToken = default)
    {
        // Typed as plain Task, so callers can await completion but receive no response value.
        return messageSender.Send(CommandMessages.WriteStringData, new WriteStringDataRequest
        {
            WriteStringType = identifier,
            StringValue = value
        }, cancellationToken);
    }
}
