/*
 * Lets any IMessageSender set device details by sending the shared SetDeviceDetails command with a
 * request the caller builds.
 */
using System.Threading;
using System.Threading.Tasks;

using Microsoft.Extensions.Logging;

using Melnolin.DoseVision2.Devices.Connectivity;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.SetDeviceDetails
{
    public static class SetDeviceDetailsMessageSenderExtensionMethods
    {
        public static Task<SetDeviceDetailsResponse> SetDeviceDetails(this IMessageSender messageSender, SetDeviceDetailsRequest request, CancellationToken cancellationToken = default)
        {
            // The request goes to Send unchanged, and its task is returned unawaited, so any fault
            // reaches whoever awaits the result.
            return messageSender.Send(CommandMessages.SetDeviceDetails, request, cancellationToken);
        }
    }
}
