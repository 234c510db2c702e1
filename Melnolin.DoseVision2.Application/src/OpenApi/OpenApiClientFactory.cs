/*
 * Creates API clients for the configured address, all sharing one HttpClient, and downloads raw
 * bytes with that same client. Each client gets a callback that supplies its bearer token.
 */
using Melnolin.DoseVision2.Application.Services.Authentication;

namespace Melnolin.DoseVision2.Application.OpenApi
{
    /// <summary>
    /// Builds <see cref="OpenApiClient"/>s for the address of <see cref="IDoseVisionApi"/>, sharing one HttpClient.
    /// </summary>
    public sealed class OpenApiClientFactory : IOpenApiClientFactory
    {
        private readonly HttpClient _httpClient = new();
        private readonly IDoseVisionApi _doseVisionApi;
        private readonly IOpenIdConnectTokenStore _openIdConnectTokenStore;

        public OpenApiClientFactory(IDoseVisionApi doseVisionApi, IOpenIdConnectTokenStore openIdConnectTokenStore)
        {
            _doseVisionApi = doseVisionApi;
            _openIdConnectTokenStore = openIdConnectTokenStore;
        }

        /// <summary>
        /// A fixed token wins even when disableAuth is true; a missing stored token yields null.
        /// The address is read at creation, so only clients created after an environment change use
        /// the new address.
        /// </summary>
        public IOpenApiClient Create(bool disableAuth = false, string fixedAuthToken = null)
            => new OpenApiClient(_httpClient, _doseVisionApi.Url, async cancellationToken => fixedAuthToken
                ?? (disableAuth ? null : (await _openIdConnectTokenStore.Get(cancellationToken).ConfigureAwait(false))?.AccessToken));

        public Task<byte[]> GetBytes(string url, CancellationToken cancellationToken = default)
            => _httpClient.GetByteArrayAsync(url, cancellationToken);
    }
}
