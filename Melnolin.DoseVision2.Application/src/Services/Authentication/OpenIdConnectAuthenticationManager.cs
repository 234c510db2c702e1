/*
 * Coordinates sign-in, token refresh, sign-out and start-up for OpenID Connect. SignIn loads the
 * client settings and the provider metadata, runs the code flow, and then polls the API until the
 * user's profile is active. It then hands the token to HandleToken, which stores it, starts the
 * refresh service, calls the user-info endpoint and returns the ID token's claims. Each refresh,
 * whether from Refresh or from the refresh service's completion event, goes through HandleToken
 * too. InitialiseAsync only restarts refreshing for a stored token, and SignOut stops refreshing
 * before it clears the store.
 */
using System;
using System.Collections.Generic;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using System.Security.Claims;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.IdentityModel.Protocols.OpenIdConnect;
using Melnolin.DoseVision2.Application.OpenApi;
using Melnolin.DoseVision2.Application.Services.Common;
using Microsoft.Extensions.Logging;

namespace Melnolin.DoseVision2.Application.Services.Authentication
{
    public sealed class OpenIdConnectAuthenticationManager :
        IOpenIdConnectAuthenticationManager,
        IAsyncInitialisable
    {
        public OpenIdConnectAuthenticationManager(
            IOpenIdConnectClientConfigurationProvider openIdConnectClientConfigurationProvider,
            IOpenIdConnectConfigurationProvider openIdConnectConfigurationProvider,
            IOpenIdConnectAuthenticationCodeFlow openIdConnectAuthenticationCodeFlow,
            IOpenIdConnectUserInfoEndpoint openIdConnectUserInfoEndpoint,
            IOpenIdConnectTokenStore openIdConnectTokenStore,
            IOpenIdConnectTokenRefreshService openIdConnectTokenRefreshService,
            ILogger<OpenIdConnectAuthenticationManager> logger,
            IOpenApiClientFactory openApiClientFactory)
        {
            _openIdConnectClientConfigurationProvider = openIdConnectClientConfigurationProvider;
            _openIdConnectConfigurationProvider = openIdConnectConfigurationProvider;
            _openIdConnectAuthenticationCodeFlow = openIdConnectAuthenticationCodeFlow;
            _openIdConnectUserInfoEndpoint = openIdConnectUserInfoEndpoint;
            _openIdConnectTokenRefreshService = openIdConnectTokenRefreshService;
            _openIdConnectTokenStore = openIdConnectTokenStore;

            // Subscribing here means every refresh the service completes with a token is stored
            // and processed through HandleToken without any caller asking.
            _openIdConnectTokenRefreshService.TokenRefreshComplete += OnTokenRefreshComplete;

            _logger = logger;
            _openApiClientFactory = openApiClientFactory;
        }

        private void OnTokenRefreshComplete(object? sender, OpenIdConnectTokenRefreshCompleteEventArgs e)
        {
            if (e.Token is not null)
            {
                // HandleToken runs on the thread pool so the event raiser does not wait for it.
                // With CancellationToken.None it cannot be cancelled, and it calls Start on the
                // refresh service again.
                Task.Run(() => HandleToken(e.Token, CancellationToken.None));
            }
        }

        public async Task<OpenIdConnectUser> SignIn(CancellationToken cancellationToken = default)
        {
            _logger.LogTrace($"Sign-In...");
            OpenIdConnectClientConfiguration clientConfiguration = await _openIdConnectClientConfigurationProvider.Get(cancellationToken).ConfigureAwait(false);
            OpenIdConnectConfiguration openIdConnectConfiguration = await _openIdConnectConfigurationProvider.Get(cancellationToken).ConfigureAwait(false);

            OpenIdConnectToken? token = await _openIdConnectAuthenticationCodeFlow.Authentication(
                new AuthenticationFlowRequest 
                {
                    AuthorizationEndpoint = openIdConnectConfiguration.AuthorizationEndpoint, 
                    TokenEndpoint = openIdConnectConfiguration.TokenEndpoint,
                    ClientId = clientConfiguration.ClientId, 
                    Scopes = clientConfiguration.Scopes
                },cancellationToken).ConfigureAwait(false);

            // A null token means the flow ended without one. The method then returns null despite
            // its non-nullable type, so callers must check.
            if (token is null)
            {
                _logger.LogWarning($"Sign-In returned a null token.");
                return null!;
            }

            // Onboarding runs before HandleToken, so the token is neither stored nor refreshed
            // until the profile reports active.
            await EnsureUserIsOnboarded(token, cancellationToken).ConfigureAwait(false);

            return await HandleToken(token, cancellationToken).ConfigureAwait(false);
        }

        private IReadOnlyCollection<Claim> GetClaimsFromJwtToken(string jwtToken)
        {
            // ReadJwtToken only decodes the payload, without checking signature or lifetime. It
            // throws when the string is not a well-formed JWT, including when the token reply had
            // no id_token and IdToken is null.
            var jwtSecurityToken = new JwtSecurityTokenHandler().ReadJwtToken(jwtToken);
            return jwtSecurityToken.Claims.ToArray();
        }

        private IReadOnlyCollection<Claim> GetClaimsFromUserInfo(string userInfo)
        {
            return Array.Empty<Claim>();
        }

        private async Task<string> GetUserInfo(string accessToken, CancellationToken cancellationToken = default)
        {
            // Provider metadata is fetched again on every user-info call.
            OpenIdConnectConfiguration openIdConnectConfiguration = await _openIdConnectConfigurationProvider.Get(cancellationToken).ConfigureAwait(false);

            UserInfoEndpointResponse response = await _openIdConnectUserInfoEndpoint.Request(
                openIdConnectConfiguration.UserInfoEndpoint, new UserInfoEndpointRequest 
                { 
                    AccessToken = accessToken 
                },cancellationToken).ConfigureAwait(false);

            return response.Content;
        }

        private async Task EnsureUserIsOnboarded(OpenIdConnectToken token, CancellationToken cancellationToken)
        {
            IOpenApiClient openApiClient = _openApiClientFactory.Create(true, token.AccessToken);

            // The loop ends only when the profile is active. Any failure of the profile call is
            // swallowed and retried after 15 seconds, so a user who becomes active at 40 seconds
            // is seen at the fourth check, at 45 seconds. With a token that cannot be cancelled,
            // the loop runs until then.
            while (true)
            {
                try
                {
                    var userProfile = await openApiClient.GetCurrentUserProfileAsync(cancellationToken).ConfigureAwait(false);
                    if (userProfile.IsActive)
                    {
                        break;
                    }
                }
                catch { }

                // Checking here turns a cancellation, including one swallowed by the catch above,
                // into an OperationCanceledException before the next wait.
                cancellationToken.ThrowIfCancellationRequested();
                await Task.Delay(15000, cancellationToken).ConfigureAwait(false);
            }
        }
        
        private async Task<OpenIdConnectUser> HandleToken(OpenIdConnectToken token, CancellationToken cancellationToken)
        {
            // The token is stored before the refresh service starts, and both steps finish before
            // the user-info call, so a failing user-info request still leaves the token stored and
            // refreshing.
            await _openIdConnectTokenStore.Set(token, cancellationToken).ConfigureAwait(false);
            await _openIdConnectTokenRefreshService.Start(cancellationToken).ConfigureAwait(false);

            var userInfoResponse = await GetUserInfo(token.AccessToken, cancellationToken).ConfigureAwait(false);

            return new OpenIdConnectUser
            {
                IdTokenClaims = GetClaimsFromJwtToken(token.IdToken),
                AdditionalClaims = GetClaimsFromUserInfo(userInfoResponse)
            };
        }

        public async Task SignOut(CancellationToken cancellationToken = default)
        {
            _logger.LogTrace($"Sign-Out...");
            // Refreshing stops before the store is cleared; otherwise a refresh finishing
            // afterwards would store a token again through OnTokenRefreshComplete.
            await _openIdConnectTokenRefreshService.Stop(cancellationToken).ConfigureAwait(false);
            await _openIdConnectTokenStore.Clear(cancellationToken).ConfigureAwait(false);
        }

        public async Task<OpenIdConnectUser?> Refresh(CancellationToken cancellationToken = default)
        {
            // A null from the refresh service is logged and returned as null without touching the
            // store.
            var token = await _openIdConnectTokenRefreshService.Refresh(cancellationToken);
            
            if (token is null)
            {
                _logger.LogWarning($"Refresh returned a null token.");
                return null;
            }
            
            return await HandleToken(token, cancellationToken);
        }

        /// <summary>
        /// On start-up a previously stored token only restarts background refreshing; no user is
        /// built and no onboarding check runs until a refresh completes.
        /// </summary>
        public async Task InitialiseAsync(CancellationToken cancellationToken = default)
        {
            _logger.LogTrace($"Initialising...");

            OpenIdConnectToken? token = await _openIdConnectTokenStore.Get(cancellationToken).ConfigureAwait(false);
            if (token is null)
            {
                _logger.LogTrace($"No existing OIDC connect token found, nothing to do.");
                return;
            }

            await _openIdConnectTokenRefreshService.Start(cancellationToken).ConfigureAwait(false);
        }

        private readonly IOpenIdConnectClientConfigurationProvider _openIdConnectClientConfigurationProvider;
        private readonly IOpenIdConnectConfigurationProvider _openIdConnectConfigurationProvider;
        private readonly IOpenIdConnectAuthenticationCodeFlow _openIdConnectAuthenticationCodeFlow;
        private readonly IOpenIdConnectUserInfoEndpoint _openIdConnectUserInfoEndpoint;
        private readonly IOpenIdConnectTokenStore _openIdConnectTokenStore;
        private readonly ILogger<OpenIdConnectAuthenticationManager>? _logger;
        private readonly IOpenIdConnectTokenRefreshService _openIdConnectTokenRefreshService;
        private readonly IOpenApiClientFactory _openApiClientFactory;
    }
}
