/*
 * Runs the OpenID Connect authorization code flow with PKCE for a desktop client. A callback
 * handler supplies the redirect address, and an S256 generator creates the code verifier and
 * challenge. The authorization URL, with the challenge, fresh state and nonce, is opened in the
 * system browser. The handler then waits for the redirect and calls back into a token exchange
 * that sends the matching verifier and the same redirect URI. The handler's result, a token or
 * null, is returned.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Melnolin.DoseVision2.Application.Models;
using System.Web;

namespace Melnolin.DoseVision2.Application.Services.Authentication
{
    public sealed class OpenIdConnectAuthenticationCodeFlow :
        IOpenIdConnectAuthenticationCodeFlow
    {
        private readonly IOpenIdConnectCallbackHandlerFactory _openIdConnectCallbackHandlerFactory;
        private readonly IOpenIdConnectTokenEndpoint _openIdConnectTokenEndpoint;
        /// <summary>
        /// The PKCE generator is fixed to S256 here, not injected.
        /// </summary>
        private readonly IOpenIdConnectPKCEGenerator _openIdConnectPKCEGenerator = new S256OpenIdConnectPKCEGenerator();

        public OpenIdConnectAuthenticationCodeFlow(
            IOpenIdConnectCallbackHandlerFactory openIdConnectCallbackHandlerFactory,
            IOpenIdConnectTokenEndpoint openIdConnectTokenEndpoint)
        {
            _openIdConnectCallbackHandlerFactory = openIdConnectCallbackHandlerFactory;
            _openIdConnectTokenEndpoint = openIdConnectTokenEndpoint;
        }

        public async Task<OpenIdConnectToken?> Authentication(
            AuthenticationFlowRequest request,
            CancellationToken cancellationToken = default)
        {
            // A new handler is made for each attempt; its CallbackAddress must be sent unchanged
            // both in the authorization request and in the later token request.
            IAuthenticationCallbackHandler authenticationCallbackHandler = _openIdConnectCallbackHandlerFactory.Create();

            var redirectUri = authenticationCallbackHandler.CallbackAddress;

            // The verifier must stay in memory until the token exchange below, because only its
            // challenge is sent to the browser.
            var pkceParameters = _openIdConnectPKCEGenerator.GenerateParameters();

            // ParseQueryString on an empty string gives an empty collection whose ToString
            // URL-encodes the pairs added below into a query string.
            var authorizationEndpointParameters = HttpUtility.ParseQueryString(string.Empty);

            authorizationEndpointParameters["client_id"] = request.ClientId;
            authorizationEndpointParameters["redirect_uri"] = redirectUri;
            authorizationEndpointParameters["response_type"] = "code";
            authorizationEndpointParameters["code_challenge"] = pkceParameters.CodeChallenge;
            authorizationEndpointParameters["code_challenge_method"] = pkceParameters.CodeChallengeMethod;
            authorizationEndpointParameters["scope"] = string.Join(" ", request.Scopes);
            // Query mode asks the server to return the code in the redirect's query string.
            authorizationEndpointParameters["response_mode"] = "query";
            // State and nonce are new GUIDs in "N" format: 32 hex digits without hyphens.
            authorizationEndpointParameters["state"] = $"{Guid.NewGuid():N}";
            authorizationEndpointParameters["nonce"] = $"{Guid.NewGuid():N}";

            var queryString = authorizationEndpointParameters.ToString();

            // Assigning Query replaces any query already on the configured authorization endpoint.
            var uriBuilder = new UriBuilder(request.AuthorizationEndpoint)
            {
                Query = queryString
            };

            var url = $"{uriBuilder}";

            LaunchSystemBrowser(url);

            // The lambda runs only when the handler receives the callback. It captures redirectUri
            // and the PKCE verifier from this call, so the code is exchanged with the same pair
            // that started the flow.
            return await authenticationCallbackHandler.WaitForCallback(
                new TokenExchangeCallback(
                    async (result, ctx) => await _openIdConnectTokenEndpoint.Request(
                        request.TokenEndpoint,
                        new TokenEndpointRequest
                        {
                            ClientId = request.ClientId,
                            GrantType = GrantType.AuthorizationCode,
                            RedirectUri = redirectUri,
                            Code = result.Code,
                            CodeVerifier = pkceParameters.CodeVerifier
                        }, ctx).ConfigureAwait(false)),
                cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// UseShellExecute = true makes the operating system open the URL in the default browser;
        /// on .NET Core, starting a URL without shell execute throws.
        /// </summary>
        private static void LaunchSystemBrowser(string url)
        {
            System.Diagnostics.Process.Start(
                new System.Diagnostics.ProcessStartInfo(url) { UseShellExecute = true });
        }
    }
}
