/*
 * Returns the client configuration, preferring the cached copy and otherwise fetching it from the
 * API and caching the result. A cache hit makes no network call. After a fetch, later calls are
 * served from the cache until it is cleared.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Melnolin.DoseVision2.Application.OpenApi;

namespace Melnolin.DoseVision2.Application.Services.Authentication
{
    public sealed class OpenIdConnectClientConfigurationProvider : IOpenIdConnectClientConfigurationProvider
    {
        private readonly IOpenApiClientFactory _openApiClientFactory;

        private readonly IOpenIdConnectClientConfigurationCache _connectClientConfigurationCache;

        public OpenIdConnectClientConfigurationProvider(IOpenApiClientFactory openApiClientFactory, IOpenIdConnectClientConfigurationCache connectClientConfigurationCache)
        {
            _openApiClientFactory = openApiClientFactory;
            _connectClientConfigurationCache = connectClientConfigurationCache;
        }

        public async Task<OpenIdConnectClientConfiguration> Get(CancellationToken cancellationToken = default)
        {
            var configuration = await _connectClientConfigurationCache.Restore(cancellationToken).ConfigureAwait(false);
            if (configuration is not null)
            {
                return configuration;
            }

            // Errors from this request are not caught here and reach the caller, and nothing is
            // cached when it fails.
            var openApiClient = _openApiClientFactory.Create(true);

            var response = await openApiClient.GetOpenidClientConfigurationAsync(cancellationToken).ConfigureAwait(false);
            // The interpolation turns a null MetadataAddress into an empty string, and missing
            // scopes become an empty array, so the cached object holds no null in these two
            // fields.
            configuration = new OpenIdConnectClientConfiguration
            {
                ClientId = response.ClientId,
                Authority = response.Authority,
                MetadataAddress = $"{response.MetadataAddress}",
                Scopes = response.Scopes?.ToArray() ?? new string[0]
            };

            await _connectClientConfigurationCache.Cache(configuration, cancellationToken).ConfigureAwait(false);

            return configuration;
        }
    }
}
