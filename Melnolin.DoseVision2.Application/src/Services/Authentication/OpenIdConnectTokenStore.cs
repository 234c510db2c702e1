/*
 * Keeps the token as one entry inside a broader authentication state object held by another store,
 * so each operation reads the whole state and writes it back. Get returns only the token data. Set
 * stamps the token with the clock time and creates the state if none exists. Clear removes just
 * the token entry and leaves the rest of the state as it was.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Melnolin.DoseVision2.Application.Services.Authentication
{
    /// <summary>
    /// Represents a service that facilitates the storing and retrieving of the OpenID token.
    /// </summary>
    public sealed class OpenIdConnectTokenStore : IOpenIdConnectTokenStore
    {
        private readonly IOpenIdConnectAuthenticationStateStore _authenticationStateStore;
        private readonly IOpenIdConnectClock _openIdConnectClock;

        /// <summary>
        /// Constructs an instance of <see cref="OpenIdConnectTokenStore"/>.
        /// </summary>
        /// <param name="authenticationStateStore">Represents a service to store and retrieve the <see cref="OpenIdConnectAuthenticationState"/>.</param>
        /// <param name="openIdConnectClock">Represents a service that represents the system clock.</param>
        public OpenIdConnectTokenStore(IOpenIdConnectAuthenticationStateStore authenticationStateStore, IOpenIdConnectClock openIdConnectClock)
        {
            _authenticationStateStore = authenticationStateStore;
            _openIdConnectClock = openIdConnectClock;
        }

        /// <inheritdoc cref="IOpenIdConnectTokenStore.Get"/>
        public async Task<OpenIdConnectToken> Get(CancellationToken cancellationToken = default)
        {
            var authState = await _authenticationStateStore.Get(cancellationToken)
                .ConfigureAwait(false);

            // Returns null when there is no state, no cached entry, or an entry without data; the
            // CachedOn timestamp is not used here.
            return authState?.OpenIdConnectToken?.Data;
        }

        /// <inheritdoc cref="IOpenIdConnectTokenStore.Set"/>
        public async Task Set(OpenIdConnectToken openIdConnectToken, CancellationToken cancellationToken)
        {
            var authState = await _authenticationStateStore.Get(cancellationToken).ConfigureAwait(false);
            // On a first Set with an empty store, a fresh state object is created to hold the
            // token.
            authState ??= new OpenIdConnectAuthenticationState();
            // Replaces any earlier entry. Passing null stores an entry whose Data is null, and Get
            // then returns null.
            authState.OpenIdConnectToken = new CachedAuthenticationData<OpenIdConnectToken>
            {
                Data = openIdConnectToken,
                CachedOn = _openIdConnectClock.Now,
            };

            await _authenticationStateStore.Set(authState, cancellationToken)
                .ConfigureAwait(false);
        }

        /// <inheritdoc cref="IOpenIdConnectTokenStore.Clear"/>
        public async Task Clear(CancellationToken cancellationToken = default)
        {
            var authState = await _authenticationStateStore.Get(cancellationToken)
                .ConfigureAwait(false);

            // Nothing is written when there is no token to remove.
            if (authState?.OpenIdConnectToken is null)
                return;

            // Only the token entry is cleared; every other part of the state is written back
            // unchanged.
            authState.OpenIdConnectToken = null;

            await _authenticationStateStore.Set(authState, cancellationToken)
                .ConfigureAwait(false);
        }
    }

}
