/*
 * Keeps an OpenID Connect token fresh by arming a one-shot timer from the stored token's expiry
 * and, when it fires, exchanging the stored refresh token for a new token. Start reads the store
 * and schedules the timer two minutes before expiry, or at once if the token has already expired.
 * The timer callback disarms the timer and runs Refresh on the thread pool. Refresh is serialized
 * by a one-slot semaphore, builds the request from client configuration, server configuration and
 * the stored token, and raises TokenRefreshComplete with the result. Refresh does not write the
 * new token back to the store, and it logs any failure and returns null.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Melnolin.DoseVision2.Application.Services.Authentication
{
    /// <summary>
    /// Represents a service which periodically refreshes an <see cref="OpenIdConnectToken"/> using <see cref="IOpenIdConnectRefreshTokenFlow"/>.
    /// </summary>
    public sealed class OpenIdConnectTokenRefreshService : IOpenIdConnectTokenRefreshService
    {
        /// <summary>
        /// Sent as the redirect URI in every refresh request; it has no port.
        /// </summary>
        private const string LOCAL_REDIRECT_URI = "http://localhost";

        /// <summary>
        /// One-shot timer that the constructor creates disarmed, Start arms, and the callback and
        /// Stop disarm.
        /// </summary>
        private readonly Timer _tokenRefreshTimer;
        /// <summary>
        /// Initial count of one, so only one Refresh runs at a time and later callers wait in
        /// WaitAsync.
        /// </summary>
        private readonly SemaphoreSlim _tokenRefreshServiceSemaphore = new(1);

        private readonly IOpenIdConnectClock _openIdConnectClock;
        private readonly IOpenIdConnectTokenStore _openIdConnectTokenStore;
        private readonly IOpenIdConnectRefreshTokenFlow _openIdConnectRefreshTokenFlow;
        private readonly IOpenIdConnectClientConfigurationProvider _openIdConnectClientConfigurationProvider;
        private readonly IOpenIdConnectConfigurationProvider _openIdConnectConfigurationProvider;
        private readonly ILogger<OpenIdConnectTokenRefreshService> _logger;

        /// <summary>
        /// Constructs an instance of <see cref="OpenIdConnectTokenRefreshService"/>.
        /// </summary>
        /// <param name="openIdConnectClock">Represents a service to abstract the system clock.</param>
        /// <param name="openIdConnectTokenStore">Represents a service for storing and retrieving the OpenID Connect token.</param>
        /// <param name="openIdConnectRefreshTokenFlow">Represents a service for refreshing an OpenID Connect token.</param>
        /// <param name="openIdConnectClientConfigurationProvider">Represents a service for retrieving the <see cref="OpenIdConnectClientConfiguration"/>.</param>
        /// <param name="openIdConnectConfigurationProvider">Represents a service for retrieving the <see cref="Microsoft.IdentityModel.Protocols.OpenIdConnect.OpenIdConnectConfiguration"/>.</param>
        /// <param name="logger">Represents the logger.</param>
        public OpenIdConnectTokenRefreshService(
            IOpenIdConnectClock openIdConnectClock,
            IOpenIdConnectTokenStore openIdConnectTokenStore,
            IOpenIdConnectRefreshTokenFlow openIdConnectRefreshTokenFlow,
            IOpenIdConnectClientConfigurationProvider openIdConnectClientConfigurationProvider,
            IOpenIdConnectConfigurationProvider openIdConnectConfigurationProvider,
            ILogger<OpenIdConnectTokenRefreshService> logger)
        {
            _openIdConnectClock = openIdConnectClock;
            _openIdConnectTokenStore = openIdConnectTokenStore;
            _openIdConnectRefreshTokenFlow = openIdConnectRefreshTokenFlow;
            _openIdConnectClientConfigurationProvider = openIdConnectClientConfigurationProvider;
            _openIdConnectConfigurationProvider = openIdConnectConfigurationProvider;
            _logger = logger;

            // An infinite due time and period keep the timer idle until Start arms it.
            _tokenRefreshTimer = new Timer(TokenRefreshCallback, null, Timeout.Infinite, Timeout.Infinite);
        }

        private void TokenRefreshCallback(object state)
        {
            _logger.LogTrace("Refresh timer callback.");
            // Leaves the timer idle until Start is called again; the callback schedules nothing
            // further itself.
            StopTimer();
            // The refresh task is discarded, so its outcome reaches others only through
            // TokenRefreshComplete or the log. CancellationToken.None means Stop cannot cancel a
            // refresh that has already begun.
            _ = Task.Run(() => Refresh(CancellationToken.None));
        }

        private void StopTimer()
        {
            _ = _tokenRefreshTimer.Change(Timeout.Infinite, Timeout.Infinite);
        }

        /// <inheritdoc cref="IOpenIdConnectTokenRefreshService.Start(CancellationToken)"/>
        public async Task Start(CancellationToken cancellationToken = default)
        {
            // If no token is stored, Start returns without arming the timer, and no refresh is
            // ever scheduled.
            var openIDToken = await _openIdConnectTokenStore.Get(cancellationToken).ConfigureAwait(false);

            if (openIDToken is null)
                return;

            // refresh now if expired
            if (_openIdConnectClock.Now > openIDToken.ExpiresOn)
            {
                // A due time of 0 with no period fires the callback once, as soon as a thread-pool
                // thread is free.
                _ = _tokenRefreshTimer.Change(0, Timeout.Infinite);
            }
            else
            {
                // Example: the token expires in 10 minutes, so 10 − 2 gives a due time of 8
                // minutes.
                var dueTime = openIDToken.ExpiresOn.Subtract(_openIdConnectClock.Now).Subtract(TimeSpan.FromMinutes(2));

                // Example: the token expires in 90 seconds, so 90 s − 120 s = −30 s, which is
                // clamped to zero. Timer.Change throws on negative times other than the infinite
                // value.
                if (dueTime.Ticks < 0)
                    dueTime = TimeSpan.Zero;

                // An infinite period makes this a single firing, not a repeating schedule.
                _ = _tokenRefreshTimer.Change(dueTime, Timeout.InfiniteTimeSpan);
            }

        }

        /// <inheritdoc cref="IOpenIdConnectTokenRefreshService.Stop(CancellationToken)"/>
        public Task Stop(CancellationToken cancellationToken = default)
        {
            // Only disarms the timer; a refresh already running continues. The task completes
            // synchronously.
            StopTimer();
            return Task.CompletedTask;
        }

        /// <inheritdoc cref="IOpenIdConnectTokenRefreshService.TokenRefreshComplete"/>
        public event EventHandler<OpenIdConnectTokenRefreshCompleteEventArgs> TokenRefreshComplete;

        /// <inheritdoc cref="IOpenIdConnectTokenRefreshService.Refresh(CancellationToken)"/>
        public async Task<OpenIdConnectToken> Refresh(CancellationToken cancellationToken)
        {
            // Records whether WaitAsync succeeded, so the finally block releases only a semaphore
            // slot that was actually taken.
            var semaphoreAcquired = false;
            try
            {
                // If cancellation fires while waiting, the OperationCanceledException reaches the
                // catch below; it is logged as a warning and the method returns null.
                await _tokenRefreshServiceSemaphore.WaitAsync(cancellationToken).ConfigureAwait(false);
                semaphoreAcquired = true;

                var clientConfiguration = await _openIdConnectClientConfigurationProvider.Get(cancellationToken)
                    .ConfigureAwait(false);

                var serverConfiguration = await _openIdConnectConfigurationProvider.Get(cancellationToken)
                    .ConfigureAwait(false);

                var openIDToken = await _openIdConnectTokenStore.Get(cancellationToken).ConfigureAwait(false);

                // With no token or a blank refresh token there is nothing to exchange, so the
                // method returns null and the finally block still releases.
                if (openIDToken is null || string.IsNullOrWhiteSpace(openIDToken.RefreshToken))
                    return null;

                // Combines the endpoint from server configuration, the client id and scopes from
                // client configuration, and the stored refresh token.
                var request = new TokenRefreshFlowRequest
                {
                    TokenEndpoint = serverConfiguration.TokenEndpoint,
                    ClientId = clientConfiguration.ClientId,
                    RedirectUri = LOCAL_REDIRECT_URI,
                    Scopes = clientConfiguration.Scopes,
                    RefreshToken = openIDToken.RefreshToken,
                };

                var token = await _openIdConnectRefreshTokenFlow.Refresh(request, cancellationToken);
                // A refresh answer may leave out the id token; the one of the session stays.
                token = token with { IdToken = token.IdToken ?? openIDToken.IdToken };

                // Handlers run synchronously on this thread while the semaphore is held. An
                // exception from a handler lands in the catch below, so Refresh then returns null
                // even though a token was obtained.
                TokenRefreshComplete?.Invoke(this, new OpenIdConnectTokenRefreshCompleteEventArgs { Token = token });

                return token;
            }
            catch (Exception ex)
            {
                // This covers failures from the providers, the store, the refresh flow and the
                // event handlers alike.
                _logger.LogWarning(ex, "Unable to refresh OpenID token.");
            }
            finally
            {
                // Release runs on every exit where the semaphore was acquired. If the wait was
                // cancelled before the semaphore was acquired, nothing is released.
                if (semaphoreAcquired)
                    _tokenRefreshServiceSemaphore.Release();
            }

            // Reached only after the catch block has logged an exception.
            return null;
        }
    }
}
