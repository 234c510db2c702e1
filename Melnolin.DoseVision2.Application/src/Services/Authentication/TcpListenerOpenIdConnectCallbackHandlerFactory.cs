using System.Net;
using System.Net.Sockets;

namespace Melnolin.DoseVision2.Application.Services.Authentication
{
    /// <summary>
    /// The implementation of <see cref="IOpenIdConnectCallbackHandlerFactory"/> that uses a <see cref="TcpListenerAuthenticationCallbackHandler"/>.
    /// </summary>
    public sealed class TcpListenerOpenIdConnectCallbackHandlerFactory : IOpenIdConnectCallbackHandlerFactory
    {
        /// <summary>
        /// Constructs an instance of <see cref="TcpListenerOpenIdConnectCallbackHandlerFactory"/>.
        /// </summary>
        /// <param name="httpResponseGenerator">Represents a service for generating HTTP responses.</param>
        public TcpListenerOpenIdConnectCallbackHandlerFactory(IAuthenticationCallbackHttpResponseGenerator httpResponseGenerator)
        {
            _httpResponseGenerator = httpResponseGenerator;
        }

        private readonly IAuthenticationCallbackHttpResponseGenerator _httpResponseGenerator;

        /// <inheritdoc cref="IOpenIdConnectCallbackHandlerFactory.Create"/>
        public IAuthenticationCallbackHandler Create()
        {
            // Port 0 lets the system pick a free port. Binding to loopback keeps the listener off
            // other network interfaces.
            var tcpListener = new TcpListener(IPAddress.Loopback, 0);
            // The listener must be started before the handler is constructed, since its
            // constructor reads the assigned port from LocalEndpoint.
            tcpListener.Start();
            return new TcpListenerAuthenticationCallbackHandler(tcpListener, _httpResponseGenerator);
        }
    }
}
