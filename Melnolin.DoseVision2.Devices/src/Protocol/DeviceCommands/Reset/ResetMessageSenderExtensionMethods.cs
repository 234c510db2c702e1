/*
 * Adds a Reset call to any IMessageSender, sending the shared reset command with a request built
 * from a single byte.
 */
using System.Threading;
using System.Threading.Tasks;

using Microsoft.Extensions.Logging;

using Melnolin.DoseVision2.Devices.Connectivity;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Reset
{
    public static class ResetMessageSenderExtensionMethods
    {
        public static Task<ResetResponse> Reset(this IMessageSender connection, byte type = 0x00, CancellationToken cancellationToken = default)
        {
            // The type defaults to 0x00, and the task from Send is returned unawaited.
            return connection.Send(CommandMessages.Reset, new ResetRequest(type), cancellationToken);
        }
    }
}
