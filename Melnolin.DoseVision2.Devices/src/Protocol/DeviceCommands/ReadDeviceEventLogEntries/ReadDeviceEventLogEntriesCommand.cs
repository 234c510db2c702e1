using Melnolin.DoseVision2.Devices.Connectivity;
using Melnolin.DoseVision2.Devices.EventLogs;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadDeviceEventLogEntries;

public sealed record ReadDeviceEventLogEntriesCommand : CommandMessage<ReadDeviceEventLogEntriesRequest, ReadDeviceEventLogEntriesResponse>
{
    public ReadDeviceEventLogEntriesCommand() : base((byte)DeviceCommandType.ReadDeviceEventLog)
    {
    }
}

public static class ReadDeviceEventLogEntriesMessageSenderExtensionMethods
{
    /// <summary>
    /// Reads the page of event log data that starts at the pointer. The device answers with the
    /// pointer after the page; a next pointer equal to the requested one means there is no more data.
    /// </summary>
    public static async Task<EventLogData> GetEventLogData(this IMessageSender messageSender, EventLogEntryPointer pointer,
        CancellationToken cancellationToken = default)
    {
        var response = await messageSender.Send(CommandMessages.ReadDeviceEventLogEntries,
            new ReadDeviceEventLogEntriesRequest { Revision = pointer.Revision, Index = pointer.Index },
            cancellationToken).ConfigureAwait(false);

        return new EventLogData
        {
            RequestedDataPointer = new EventLogEntryPointer(response.RequestedRevision, response.RequestedIndex),
            NextDataPointer = new EventLogEntryPointer(response.NextRevision, response.NextIndex),
            Data = response.Data
        };
    }
}
