/*
 * Stores and reads back the client configuration section of the shared authentication state,
 * stamped with the clock time at which it was cached. Each method goes through the state store, so
 * this section lives in the same JSON row as the other sections for the current API address. Cache
 * and Clear read the whole state, change this one property and write the whole object back, so the
 * other sections stay as they were.
 */
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;

namespace Melnolin.DoseVision2.Application.Services.Authentication
{
    public sealed class OpenIdConnectClientConfigurationCache : IOpenIdConnectClientConfigurationCache
    {
        private readonly IOpenIdConnectClock _openIdConnectClock;

        private readonly IOpenIdConnectAuthenticationStateStore _authenticationStateStore;

        private readonly ILogger<OpenIdConnectClientConfigurationCache> _logger;


        public OpenIdConnectClientConfigurationCache(
            ILogger<OpenIdConnectClientConfigurationCache> logger, 
            IOpenIdConnectAuthenticationStateStore authenticationStateStore, 
            IOpenIdConnectClock openIdConnectClock
            )
        {
            _logger = logger;
            _authenticationStateStore = authenticationStateStore;
            _openIdConnectClock = openIdConnectClock;
        }

        public async Task Cache(OpenIdConnectClientConfiguration openIdConnectClientConfiguration,
            CancellationToken cancellationToken = default)
        {
            // With no stored state, a fresh empty state is created, so the first Cache call also
            // creates the row.
            var state = await _authenticationStateStore
                .Get(cancellationToken)
                .ConfigureAwait(false) ?? new OpenIdConnectAuthenticationState();
            state.OpenIdConnectClientConfiguration = new CachedAuthenticationData<OpenIdConnectClientConfiguration>
            {
                Data = openIdConnectClientConfiguration,
                CachedOn = _openIdConnectClock.Now
            };
            await _authenticationStateStore.Set(state, cancellationToken).ConfigureAwait(false);
        }

        public async Task Clear(CancellationToken cancellationToken = default)
        {
            var state = await _authenticationStateStore.Get(cancellationToken).ConfigureAwait(false);
            // No stored state means nothing to clear, and no write is made.
            if (state is null)
            {
                return;
            }

            state.OpenIdConnectClientConfiguration = null;
            await _authenticationStateStore.Set(state, cancellationToken)
                .ConfigureAwait(false);
        }

        public async Task<OpenIdConnectClientConfiguration?> Restore(CancellationToken cancellationToken = default)
        {
            var state = await _authenticationStateStore
                .Get(cancellationToken)
                .ConfigureAwait(false);
            if (state is null)
            {
                return null;
            }

            // The CachedOn stamp is not checked, so a stored configuration is returned however old
            // it is.
            if (state.OpenIdConnectClientConfiguration is null)
            {
                return null;
            }

            return state.OpenIdConnectClientConfiguration.Data;
        }
    }
}
