using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Connectivity;

public static class DeviceConnectionStreamMessages
{
    /// <summary>
    /// Sends a request to the stream and reads the response.
    /// </summary>
    /// <typeparam name="TRequestMessage">The type of the request message.</typeparam>
    /// <typeparam name="TResponseMessage">The type of the response message.</typeparam>
    /// <param name="deviceConnectionStream">The stream.</param>
    /// <param name="command">The command byte.</param>
    /// <param name="request">The request message.</param>
    /// <param name="flushAfterTransmit">When true, flushes the stream after transmitting the request.</param>
    /// <param name="transmitReceiveDelay">If greater than zero, a delay in milliseconds before receiving the response.</param>
    /// <param name="cancellationToken">A token used to cancel the request.</param>
    /// <returns>Returns the response message.</returns>
    public static async Task<TResponseMessage> SendRequestReadResponse<TRequestMessage, TResponseMessage>
    (
        this IDeviceConnectionStream deviceConnectionStream,
        byte command,
        TRequestMessage request,
        bool flushAfterTransmit,
        int transmitReceiveDelay,
        CancellationToken cancellationToken = default
    )
        where TRequestMessage : IMessage, new()
        where TResponseMessage : IMessage, new()
    {
        Stream outputStream = deviceConnectionStream.OutputStream;

        if (outputStream is null)
        {
            throw new InvalidOperationException("Output stream is null.");
        }

        // The whole frame is written synchronously, and the token is not checked while writing.
        outputStream.WriteRequest(command, request);

        if (flushAfterTransmit)
        {
            // Flushing before the delay makes sure the device has the full request before the
            // receive wait starts.
            await outputStream.FlushAsync(cancellationToken).ConfigureAwait(false);
        }

        // Zero or negative values skip the delay. The delay can be cancelled through the token.
        if (transmitReceiveDelay > 0)
        {
            await Task.Delay(transmitReceiveDelay, cancellationToken).ConfigureAwait(false);
        }

        // Fetched only after the write, so a missing input stream is found after the request has
        // already gone out.
        Stream inputStream = deviceConnectionStream.InputStream;

        if (inputStream is null)
        {
            throw new InvalidOperationException("Input stream is null.");
        }

        // This read is synchronous and takes no token. How long it can block depends on the
        // stream's own timeout.
        return MessageStreamExtensionMethods.ReadResponse<TResponseMessage>(inputStream, command, false);
    }
}
