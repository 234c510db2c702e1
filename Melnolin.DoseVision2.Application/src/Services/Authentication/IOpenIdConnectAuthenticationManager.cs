using System.Threading;
using System.Threading.Tasks;

using Microsoft.IdentityModel.Tokens;

using Melnolin.DoseVision2.Application.OpenApi;
using Melnolin.DoseVision2.Application.Services.Common;

namespace Melnolin.DoseVision2.Application.Services.Authentication
{
    /// <summary>
    /// Manages OpenID Connect sign-in, sign-out and token refresh.
    /// </summary>
    public interface IOpenIdConnectAuthenticationManager : IAsyncInitialisable
    {
        /// <summary>
        /// Signs in the current user.
        /// </summary>
        /// <returns>
        /// A task that gives the user if the sign in successfully completes or <c>null</c>
        /// if the user has not been authenticated.
        /// </returns>
        Task<OpenIdConnectUser> SignIn(CancellationToken cancellationToken = default);

        /// <summary>
        /// Signs out the current user.
        /// </summary>
        /// <returns>
        /// A task
        /// </returns>
        Task SignOut(CancellationToken cancellationToken = default);

        /// <summary>
        /// Reffeshes the current authentication token.
        /// </summary>
        /// <returns>
        /// A task that gives the user if the sign in successfully completes or <c>null</c>
        /// if the user has not been authenticated.
        /// </returns>
        Task<OpenIdConnectUser> Refresh(CancellationToken cancellationToken = default);
    }
}
