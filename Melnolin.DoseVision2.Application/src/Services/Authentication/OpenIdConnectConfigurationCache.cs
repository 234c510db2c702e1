/*
 * Keeps the OpenID Connect discovery configuration as one section of the shared authentication
 * state, beside the client configuration section, stamped with the time it was cached. Cache,
 * Clear and Restore all load the current state from the store. Cache and Clear change only this
 * property and write the whole object back. After a process restart, Restore returns the copy
 * deserialised from the stored JSON.
 */
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Microsoft.IdentityModel.Protocols.OpenIdConnect;

namespace Melnolin.DoseVision2.Application.Services.Authentication
{
    public sealed class OpenIdConnectConfigurationCache : IOpenIdConnectConfigurationCache
    {
        private readonly IOpenIdConnectClock _openIdConnectClock;

        private readonly IOpenIdConnectAuthenticationStateStore _authenticationStateStore;

        private readonly ILogger<OpenIdConnectClientConfigurationCache> _logger;


        public OpenIdConnectConfigurationCache(
            ILogger<OpenIdConnectClientConfigurationCache> logger, 
            IOpenIdConnectAuthenticationStateStore authenticationStateStore, 
            IOpenIdConnectClock openIdConnectClock
            )
        {
            _logger = logger;
            _authenticationStateStore = authenticationStateStore;
            _openIdConnectClock = openIdConnectClock;
        }

        public async Task Cache(OpenIdConnectConfiguration openIdConnectConfiguration,
            CancellationToken cancellationToken = default)
        {
            // A missing state is replaced by a new empty one, so caching also works before any
            // other section has been stored.
            var state = await _authenticationStateStore
                .Get(cancellationToken)
                .ConfigureAwait(false) ?? new OpenIdConnectAuthenticationState();
            state.OpenIdConnectConfiguration = new CachedAuthenticationData<OpenIdConnectConfiguration>
            {
                Data = openIdConnectConfiguration,
                CachedOn = _openIdConnectClock.Now
            };
            await _authenticationStateStore.Set(state, cancellationToken).ConfigureAwait(false);
        }

        public async Task Clear(CancellationToken cancellationToken = default)
        {
            var state = await _authenticationStateStore.Get(cancellationToken).ConfigureAwait(false);
            // Without stored state there is no section to remove, so nothing is written.
            if (state is null)
            {
                return;
            }

            state.OpenIdConnectConfiguration = null;
            await _authenticationStateStore.Set(state, cancellationToken)
                .ConfigureAwait(false);
        }

        public async Task<OpenIdConnectConfiguration?> Restore(CancellationToken cancellationToken = default)
        {
            var state = await _authenticationStateStore
                .Get(cancellationToken)
                .ConfigureAwait(false);
            if (state is null)
            {
                return null;
            }

            // Age is not checked here: CachedOn is written by Cache but never compared.
            if (state.OpenIdConnectConfiguration is null)
            {
                return null;
            }

            return state.OpenIdConnectConfiguration.Data;
        }
    }
}
