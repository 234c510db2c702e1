/*
 * Adds a FillScreen call to any IMessageSender, sending the shared FillScreen command with one
 * color.
 */
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using Melnolin.DoseVision2.Devices.Connectivity;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.FillScreen
{
    public static class FillScreenMessageSenderExtensionMethods
    {
        /// <summary>
        /// Only the red, green and blue channels are sent, so alpha is dropped, and the returned
        /// task carries no response.
        /// </summary>
        public static Task FillScreen(this IMessageSender messageSender, Color color, CancellationToken cancellationToken = default) =>
            messageSender.Send(CommandMessages.FillScreen, new FillScreenRequest(color.R, color.G, color.B), cancellationToken);
    }
}
