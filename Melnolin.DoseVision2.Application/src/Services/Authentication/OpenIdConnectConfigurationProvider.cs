/*
 * Resolves the provider's discovery configuration in three steps. It uses the cached copy if there
 * is one; otherwise it gets the client configuration for its metadata address and downloads that
 * address through OpenIdConnectConfigurationRetriever. A downloaded configuration is cached before
 * it is returned, so the next call is served from the state store without network access. Getting
 * the client configuration may itself call the API and cache its answer.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.IdentityModel.Protocols;
using Microsoft.IdentityModel.Protocols.OpenIdConnect;

namespace Melnolin.DoseVision2.Application.Services.Authentication
{
    public sealed class OpenIdConnectConfigurationProvider : IOpenIdConnectConfigurationProvider
    {
        private readonly IOpenIdConnectClientConfigurationProvider _openIdConnectClientConfigurationProvider;

        private readonly IOpenIdConnectConfigurationCache _openIdConnectConfigurationCache;

        private readonly HttpClient _httpClient;

        public OpenIdConnectConfigurationProvider(
            IOpenIdConnectClientConfigurationProvider openIdConnectClientConfigurationProvider,
            IOpenIdConnectConfigurationCache openIdConnectConfigurationCache
        )
        {
            _openIdConnectClientConfigurationProvider = openIdConnectClientConfigurationProvider;
            _openIdConnectConfigurationCache = openIdConnectConfigurationCache;
            // One HttpClient is created per provider instance and reused for every metadata
            // download it makes.
            _httpClient = new HttpClient();
        }

        public async Task<OpenIdConnectConfiguration> Get(CancellationToken cancellationToken = default)
        {
            var cachedOpenIdConnectConfiguration = await _openIdConnectConfigurationCache
                .Restore(cancellationToken)
                .ConfigureAwait(false);
            if (cachedOpenIdConnectConfiguration is not null)
            {
                return cachedOpenIdConnectConfiguration;
            }

            var openIdClientConfiguration = await _openIdConnectClientConfigurationProvider
                .Get(cancellationToken)
                .ConfigureAwait(false);
            if (openIdClientConfiguration is null)
            {
                throw new InvalidOperationException("Unable to obtain OIDC client configuration");
            }

            // Caching happens only after this download succeeds, so a failed download leaves the
            // cache as it was and the exception reaches the caller.
            var openIdConnectConfiguration = await OpenIdConnectConfigurationRetriever
                .GetAsync(openIdClientConfiguration.MetadataAddress, _httpClient, cancellationToken)
                .ConfigureAwait(false);
            await _openIdConnectConfigurationCache
                .Cache(openIdConnectConfiguration, cancellationToken)
                .ConfigureAwait(false);
            return openIdConnectConfiguration;
        }
    }
}
