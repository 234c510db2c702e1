/*
 * Calls the OpenID Connect user-info endpoint with a GET that carries the access token as a bearer
 * credential. It throws HttpRequestException for any non-success status and otherwise returns the
 * response body as unparsed text.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Melnolin.DoseVision2.Application.Services.Authentication
{
    public sealed class HttpOpenIdConnectUserInfoEndpoint :
        IOpenIdConnectUserInfoEndpoint
    {
        /// <summary>
        /// One HttpClient per instance, shared by all calls.
        /// </summary>
        private readonly HttpClient _httpClient = new HttpClient();

        public async Task<UserInfoEndpointResponse> Request(
            string endpointAddress,
            UserInfoEndpointRequest request,
            CancellationToken cancellationToken = default)
        {
            var httpRequestMessage = new HttpRequestMessage(HttpMethod.Get, endpointAddress);

            httpRequestMessage.UseBearerAuthentication(request.AccessToken);

            var httpResponseMessage = await _httpClient.SendAsync(httpRequestMessage, cancellationToken)
                .ConfigureAwait(false);

            httpResponseMessage.EnsureSuccessStatusCode();

            // The content is handed back as a raw string; callers do any parsing.
            var content = await httpResponseMessage.ReadContentAsString(cancellationToken).ConfigureAwait(false);

            return new UserInfoEndpointResponse
            {
                Content = content
            };
        }
    }
}
