/*
 * Defines the command record for clearing all memory and an extension method that sends the shared
 * instance of it through any IMessageSender with an optional cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;
using Melnolin.DoseVision2.Devices.Connectivity;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ClearAllMemory;

public sealed record ClearAllMemoryCommand : CommandMessage<ClearAllMemoryRequest, ClearAllMemoryResponse>
{
    public ClearAllMemoryCommand() : base((byte)DeviceCommandType.ClearAllMemory) { }
}

public static class ClearAllMemoryCommandExtensionMethods
{
    /// <summary>
    /// Passes the single shared object from CommandMessages, so each call sends the same command
    /// instance and builds nothing new.
    /// </summary>
    public static Task ClearAllMemory(this IMessageSender messageSender,
        CancellationToken cancellationToken = default) =>
        messageSender.Send(CommandMessages.ClearAllMemory, cancellationToken);
}
