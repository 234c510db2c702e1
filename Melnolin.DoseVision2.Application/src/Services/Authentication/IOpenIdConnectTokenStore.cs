using System.Threading;
using System.Threading.Tasks;

namespace Melnolin.DoseVision2.Application.Services.Authentication
{
    /// <summary>
    /// Stores and retrieves OpenId Connect tokens. 
    /// </summary>
    public interface IOpenIdConnectTokenStore
    {
        /// <summary>
        /// Gets the stored token.
        /// </summary>
        /// <returns>A task that gives the stored token.</returns>
        Task<OpenIdConnectToken> Get(CancellationToken cancellationToken = default);

        /// <summary>
        /// Stores a token.
        /// </summary>
        /// <param name="openIdConnectToken">The token to store.</param>
        /// <returns>A task</returns>
        Task Set(OpenIdConnectToken openIdConnectToken, CancellationToken cancellationToken);

        /// <summary>
        /// Clears stored tokens.
        /// </summary>
        /// <returns>A task</returns>
        Task Clear(CancellationToken cancellationToken = default);
    }
}
