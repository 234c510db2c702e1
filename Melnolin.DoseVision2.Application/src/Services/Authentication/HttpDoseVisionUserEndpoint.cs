/*
 * Fetches the current user's profile through a client made by the OpenAPI client factory. Request
 * uses neither its endpoint address nor its request argument, so the target and credentials are
 * whatever the created client carries.
 */
using System.Threading;
using System.Threading.Tasks;
using Melnolin.DoseVision2.Application.OpenApi;

namespace Melnolin.DoseVision2.Application.Services.Authentication
{
    public sealed class HttpDoseVisionUserEndpoint :
    	IDoseVisionUserEndpoint
    {
        public HttpDoseVisionUserEndpoint(
            IOpenApiClientFactory openApiClientFactory)
        {
            _openApiClientFactory = openApiClientFactory;
        }

        public async Task<UserProfile> Request(
            string endpointAddress,
            DoseVisionProfileRequest request,
            CancellationToken cancellationToken = default)
        {
            IOpenApiClient openApiClient = _openApiClientFactory.Create(false, null);
            // A new client is made on every call, and this calls
            // SyncClientGetCurrentUserProfileAsync, not the GetCurrentUserProfileAsync that the
            // sign-in onboarding loop polls.
            return await openApiClient.SyncClientGetCurrentUserProfileAsync(cancellationToken).ConfigureAwait(false);
        }

        private readonly IOpenApiClientFactory _openApiClientFactory;
    }
}
