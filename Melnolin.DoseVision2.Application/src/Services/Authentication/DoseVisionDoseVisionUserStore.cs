/*
 * Keeps the current user profile inside the shared OpenID Connect authentication state held by
 * another store, so the profile is saved and loaded along with that state. Set and Clear both read
 * the stored state, start from a new empty state when none exists, change only its User property
 * and write the whole state back. Get reads the same state and returns its User, or null when
 * nothing is stored.
 */
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Melnolin.DoseVision2.Application.OpenApi;

namespace Melnolin.DoseVision2.Application.Services.Authentication
{
    public sealed class DoseVisionDoseVisionUserStore :
        IDoseVisionUserStore
    {
        public DoseVisionDoseVisionUserStore(
            ILogger<DoseVisionDoseVisionUserStore> logger,
            IOpenIdConnectAuthenticationStateStore openIdConnectAuthenticationStateStore)
        {
            _logger = logger;
            _openIdConnectAuthenticationStateStore = openIdConnectAuthenticationStateStore;
        }

        public async Task Set(
            UserProfile doseVisionUser,
            CancellationToken cancellationToken = default)
        {
            // Falling back to a new state lets the first Set create the stored state instead of
            // failing on null; when a state already exists, its other properties are kept because
            // the same object is written back.
            OpenIdConnectAuthenticationState doseVisionUserState = await _openIdConnectAuthenticationStateStore.Get(cancellationToken).ConfigureAwait(false) ??
                new OpenIdConnectAuthenticationState();
            doseVisionUserState.User = doseVisionUser;
            await _openIdConnectAuthenticationStateStore.Set(doseVisionUserState, cancellationToken).ConfigureAwait(false);
        }

        public async Task Clear(
            CancellationToken cancellationToken = default)
        {
            OpenIdConnectAuthenticationState doseVisionUserState = await _openIdConnectAuthenticationStateStore.Get(cancellationToken).ConfigureAwait(false) ??
                new OpenIdConnectAuthenticationState();
            // Only the user is removed; the rest of the authentication state stays stored, and a
            // missing state is still written back as an empty one.
            doseVisionUserState.User = null;
            await _openIdConnectAuthenticationStateStore.Set(doseVisionUserState, cancellationToken).ConfigureAwait(false);
        }

        public async Task<UserProfile> Get(
            CancellationToken cancellationToken = default)
        {
            OpenIdConnectAuthenticationState? doseVisionUserState = await _openIdConnectAuthenticationStateStore.Get(cancellationToken).ConfigureAwait(false);
            // Returns null both when no state is stored and when a state exists without a user.
            return doseVisionUserState?.User;
        }

        private readonly ILogger<DoseVisionDoseVisionUserStore> _logger;
        private readonly IOpenIdConnectAuthenticationStateStore _openIdConnectAuthenticationStateStore;
    }
}
