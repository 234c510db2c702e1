/*
 * Receives a sign-in redirect on a loopback TcpListener and turns it into a token. It reads the
 * raw HTTP request text and takes code and state from the query of the request line. It passes
 * them to the supplied exchange callback, writes an HTTP reply built from the resulting token, and
 * then stops the listener. The constructor reads the listener's local port, so the listener must
 * already be bound.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

namespace Melnolin.DoseVision2.Application.Services.Authentication
{
    /// <summary>
    /// The implementation of <see cref="IAuthenticationCallbackHandler"/> that uses a <see cref="TcpListener"/>.
    /// </summary>
    public sealed class TcpListenerAuthenticationCallbackHandler : IAuthenticationCallbackHandler
    {
        /// <summary>
        /// Constructs a new instance of <see cref="TcpListenerAuthenticationCallbackHandler"/>.
        /// </summary>
        /// <param name="tcpListener">Represents the <see cref="TcpListener"/> to use for the callback.</param>
        /// <param name="httpResponseGenerator">Represents a service for generating HTTP responses.</param>
        public TcpListenerAuthenticationCallbackHandler(TcpListener tcpListener, IAuthenticationCallbackHttpResponseGenerator httpResponseGenerator)
        {
            _tcpListener = tcpListener;
            _httpResponseGenerator = httpResponseGenerator;

            IPEndPoint endpoint = (IPEndPoint)_tcpListener.LocalEndpoint;
            CallbackAddress = $"http://localhost:{endpoint.Port}";
        }

        private readonly TcpListener _tcpListener;
        private readonly IAuthenticationCallbackHttpResponseGenerator _httpResponseGenerator;
        
        /// <inheritdoc cref="IAuthenticationCallbackHandler.CallbackAddress"/>
        public string CallbackAddress { get; }

        private string GetQueryString(string httpRequest)
        {
            // Takes the request target, which is the second space-separated token of the first
            // line. Example: "GET /?code=abc&state=xyz HTTP/1.1" yields "?code=abc&state=xyz", and
            // ParseQueryString skips the leading '?'. An input without a second token throws
            // IndexOutOfRangeException.
            return httpRequest
                .Split(new[] {Environment.NewLine}, StringSplitOptions.RemoveEmptyEntries)[0]
                .Split(' ')[1]
                .TrimStart('/');
        }
        
        private async Task<string> GetHttpRequest(Stream stream, CancellationToken cancellationToken = default)
        {
            // A single ReadAsync call returns at most 10240 bytes, and only what arrives in that
            // one read.
            var messageBytes = new byte[8192 + 2048];
            var messageLength = await stream.ReadAsync(messageBytes, cancellationToken).ConfigureAwait(false);
            // A read of zero bytes, as when the client closes without sending anything, gives an
            // empty string.
            return Encoding.UTF8.GetString(messageBytes, 0, messageLength);
        }

        private AuthenticationCodeResult GetAuthenticationCodeResult(string httpRequest)
        {
            var queryString = GetQueryString(httpRequest);
            var query = HttpUtility.ParseQueryString(queryString);
            // A missing parameter yields null and is passed on as null; the '!' only silences
            // nullable warnings.
            string? code = query["code"];
            string? state = query["state"];

            return new AuthenticationCodeResult
            {
                Code = code!, State = state!
            };
        }

        /// <inheritdoc cref="IAuthenticationCallbackHandler.WaitForCallback(TokenExchangeCallback, CancellationToken)"/>
        public async Task<OpenIdConnectToken> WaitForCallback(TokenExchangeCallback tokenExchangeCallback, CancellationToken cancellationToken = default)
        {
            // Only the first connection that sends a request is served; the listener is stopped
            // afterwards, so the handler serves one sign-in reply.
            using var tcpClient = await _tcpListener.AcceptTcpClientAsync(cancellationToken).ConfigureAwait(false);
            
            await using var stream = tcpClient.GetStream();
            var httpRequest = await GetHttpRequest(stream, cancellationToken).ConfigureAwait(false);
            // An empty or whitespace request is dropped, and the method recurses with the same
            // callback and token to accept the next connection.
            if (string.IsNullOrWhiteSpace(httpRequest))
            {
                tcpClient.Dispose();
                return await WaitForCallback(tokenExchangeCallback, cancellationToken).ConfigureAwait(false);
            }
            var authenticationCodeResult = GetAuthenticationCodeResult(httpRequest);
            // The callback exchanges the code and state for a token, and that same token is then
            // used to build the HTTP reply.
            var token = await tokenExchangeCallback.Invoke(authenticationCodeResult, cancellationToken).ConfigureAwait(false);
            await _httpResponseGenerator.SendHttpResponse(stream, token, cancellationToken).ConfigureAwait(false);
            stream.Close();
            // Once stopped, the listener accepts no further connections, so each handler serves a
            // single callback.
            _tcpListener.Stop();

            return token;
        }
    }
}
