/*
 * Reads a device's status by sending the shared ReadStatus command over a connection and wrapping
 * the response in a DeviceStatus.
 */
using System.Threading;
using System.Threading.Tasks;
using Melnolin.DoseVision2.Devices.Connectivity;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadStatus;

public static class ReadStatusCommandExtensionMethods
{
  public static async Task<DeviceStatus> ReadDeviceStatus(this IDeviceConnection deviceConnection,
                                                          CancellationToken cancellationToken = default)
  {
    var response = await deviceConnection.Send(CommandMessages.ReadStatus, cancellationToken);
    // Only the response's Ptb value goes into the DeviceStatus constructor.
    return new(response.Ptb);
  }
}
