using System.Threading;
using System.Threading.Tasks;

using Melnolin.DoseVision2.Application.Services.Authentication;

namespace Melnolin.DoseVision2.Application.Services
{
    /// <summary>
    /// Store for OpenId Connect authentication state while authentication is in progress.
    /// If the application closes during the process then the state needs to be retrieved
    /// on the callback for processing the authentication.
    /// </summary>
    public interface IOpenIdConnectAuthenticationStateStore
    {
        /// <summary>
        /// Returns the state saved before the browser redirect, so the callback can finish even
        /// after a restart.
        /// </summary>
        Task<OpenIdConnectAuthenticationState> Get(CancellationToken cancellationToken = default);

        /// <summary>
        /// Must be called before the user leaves for the provider, because otherwise a callback has
        /// no state to check.
        /// </summary>
        Task Set(OpenIdConnectAuthenticationState state, CancellationToken cancellationToken = default);

        /// <summary>
        /// Clear the state once the callback has been handled so it cannot be used again.
        /// </summary>
        Task Clear(CancellationToken cancellationToken = default);
    }
}
