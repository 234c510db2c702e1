using System;

namespace Melnolin.DoseVision2.Application.Services.Authentication
{
    /// <summary>
    /// Represents the event arguments that are passed for an
    /// <see cref="IOpenIdConnectTokenRefreshService.TokenRefreshComplete"/> event.
    /// </summary>
    public sealed class OpenIdConnectTokenRefreshCompleteEventArgs : System.EventArgs
    {
        /// <summary>
        /// Represents the <see cref="OpenIdConnectToken"/> for the event arguments.
        /// </summary>
        public OpenIdConnectToken Token { get; init; }
    }
}
