using System.Threading;
using System.Threading.Tasks;

namespace Melnolin.DoseVision2.Application.Services.Authentication
{
    /// <summary>
    /// Caches the Open Id Connect client configuration that is possibly of a known/trusted source.
    /// </summary>
    public interface IOpenIdConnectClientConfigurationCache
    {
        /// <summary>
        /// Stores the client configuration so it can be restored without fetching it again.
        /// </summary>
        Task Cache(OpenIdConnectClientConfiguration openIdConnectClientConfiguration, CancellationToken cancellationToken = default);

        /// <summary>
        /// Clear it so that the next Restore gives nothing and the configuration is fetched again.
        /// </summary>
        Task Clear(CancellationToken cancellationToken = default);

        Task<OpenIdConnectClientConfiguration> Restore(CancellationToken cancellationToken = default);
    }
}
