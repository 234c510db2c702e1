/*
 * Reads a device string through an IMessageSender. The identifier overload wraps the
 * StringIdentifier in a request, passes it to the request overload, which sends it with the shared
 * ReadStringData command, and returns just the StringValue.
 */
using System.Threading;
using System.Threading.Tasks;
using Melnolin.DoseVision2.Devices.Connectivity;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.Enums;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadStringData;

public static class ReadStringDataMessageSenderExtensionMethods
{
  public static async Task<string> ReadStringData(this IMessageSender connection,
                                                  StringIdentifier setting,
                                                  CancellationToken cancellationToken = default)
  {
    // ConfigureAwait(false) lets the StringValue step run without the caller's captured context.
    var response = await connection.ReadStringData(new ReadStringDataRequest { ReadStringType = setting },
                                                   cancellationToken).ConfigureAwait(false);

    return response.StringValue;
  }

  /// <summary>
  /// A null or omitted request becomes a default-constructed ReadStringDataRequest.
  /// </summary>
  public static Task<ReadStringDataResponse> ReadStringData(this IMessageSender connection,
                                                            ReadStringDataRequest? request = default,
                                                            CancellationToken cancellationToken = default)
    => connection.Send(CommandMessages.ReadStringData, request ?? new(), cancellationToken);
}
