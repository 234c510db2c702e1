using System.Threading;
using System.Threading.Tasks;

using Microsoft.IdentityModel.Protocols.OpenIdConnect;

namespace Melnolin.DoseVision2.Application.Services.Authentication
{
    /// <summary>
    /// Caches the Open Id Connect configuration retrieved from the OpenId provider discovery URL.
    /// </summary>
    public interface IOpenIdConnectConfigurationCache
    {
        /// <summary>
        /// Stores the discovery document so that startup can skip the discovery request.
        /// </summary>
        Task Cache(OpenIdConnectConfiguration openIdConnectConfiguration, CancellationToken cancellationToken = default);

        Task Clear(CancellationToken cancellationToken = default);

        /// <summary>
        /// Returns whatever was cached, which may be stale; callers should fall back to the
        /// provider.
        /// </summary>
        Task<OpenIdConnectConfiguration> Restore(CancellationToken cancellationToken = default);
    }
}
