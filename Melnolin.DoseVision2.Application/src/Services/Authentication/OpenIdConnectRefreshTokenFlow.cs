/*
 * Turns a refresh request into a refresh-token grant request and sends it to the token endpoint
 * named in the request.
 */
using System.Threading;
using System.Threading.Tasks;
using Melnolin.DoseVision2.Application.OpenApi;

namespace Melnolin.DoseVision2.Application.Services.Authentication
{
    public sealed class OpenIdConnectRefreshTokenFlow : IOpenIdConnectRefreshTokenFlow
    {
        private readonly IOpenIdConnectTokenEndpoint _openIdConnectTokenEndpoint;

        public OpenIdConnectRefreshTokenFlow(
            IOpenIdConnectTokenEndpoint openIdConnectTokenEndpoint
            )
        {
            _openIdConnectTokenEndpoint = openIdConnectTokenEndpoint;
        }

        public Task<OpenIdConnectToken> Refresh(TokenRefreshFlowRequest request, CancellationToken cancellationToken = default)
        {
            // The endpoint's task is returned without being awaited, so any exception it carries
            // surfaces when the caller awaits the result; client id, scopes and redirect URI are
            // copied unchanged.
            return _openIdConnectTokenEndpoint.Request(request.TokenEndpoint, new TokenEndpointRequest
            {
                GrantType = GrantType.RefreshToken,
                ClientId = request.ClientId,
                Scopes = request.Scopes,
                RedirectUri = request.RedirectUri,
                RefreshToken = request.RefreshToken
            }, cancellationToken);
        }
    }
}
