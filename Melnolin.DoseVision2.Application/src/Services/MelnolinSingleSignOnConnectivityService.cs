/*
 * Tracks whether the single sign-on server is reachable and raises an event when the recorded
 * status changes. A check runs only while there is a current user: a GET on the environment's base
 * URL gives Available on a success status code, Unauthorized on any other status, and Unavailable
 * if the request throws, while with no user the status becomes NotChecked. InitialiseAsync starts
 * a 30-second timer whose ticks run a check on the thread pool. A one-slot semaphore drops a tick
 * while an earlier check is still running.
 */
using Melnolin.DoseVision2.Application.OpenApi;
using Melnolin.DoseVision2.Application.Services.Abstractions;
using Melnolin.DoseVision2.Application.Services.Common;
using System.Diagnostics.CodeAnalysis;

namespace Melnolin.DoseVision2.Application.Services;

public sealed class MelnolinSingleSignOnConnectivityService : IMelnolinSingleSignOnConnectivityService, IAsyncInitialisable
{
    public event EventHandler? MelnolinSingleSignOnAvailabilityChanged;

    private readonly IHttpClientAbstraction _httpClient;
    private readonly IDoseVisionUserManager _userManager;
    private readonly IDoseVisionEnvironmentManager _environmentManager;

    private CloudConnectivityStatus _lastKnownStatus;
    private bool _lastKnownAvailability = true;

    private readonly SemaphoreSlim
        semaphore = new(1);
    public MelnolinSingleSignOnConnectivityService(IHttpClientAbstraction httpClient,
        IDoseVisionEnvironmentManager environmentManager,
        IDoseVisionUserManager userManager)
    {
        _httpClient = httpClient;
        _userManager = userManager;
        _environmentManager = environmentManager;
    }

    /// <summary>
    /// Wrapped in a completed task so the check can be awaited like the rest of the flow.
    /// </summary>
    private Task<bool> ShouldCheckAvailability() => Task.FromResult(_userManager.CurrentUser is not null);

    public async Task<CloudConnectivityStatus> CheckIfMelnolinSingleSignOnIsAvailable()
    {
        if (await ShouldCheckAvailability().ConfigureAwait(false))
        {
            try
            {
                // Any non-success response, for example a 404, is recorded as Unauthorized.
                LastKnownStatus = (await _httpClient.GetAsync(_environmentManager.BaseUrl).ConfigureAwait(false)).IsSuccessStatusCode
                    ? CloudConnectivityStatus.Available
                    : CloudConnectivityStatus.Unauthorized;
            }
            catch
            {
                LastKnownStatus = CloudConnectivityStatus.Unavailable;
            }
        }
        else
        {
            LastKnownStatus = CloudConnectivityStatus.NotChecked;
        }

        return LastKnownStatus;
    }

    [ExcludeFromCodeCoverage(Justification = "Infinite loop calling an already tested method.")]
    public Task InitialiseAsync(CancellationToken cancellationToken = default)
    {
        var timer = new System.Timers.Timer(TimeSpan.FromSeconds(30).TotalMilliseconds);
        timer.Start();
        timer.Elapsed += (_, _) =>
        {
            _ = Task.Run(async () =>
            {
                var enteredSemaphore = false;
                try
                {
                    // STEP 1: Attempt to enter the semaphore without waiting for any existing requests to finish.
                    enteredSemaphore = await semaphore.WaitAsync(TimeSpan.Zero).ConfigureAwait(false);

                    // If a previous check is still in progress, skip this one.
                    // The next check will be done in 30 seconds.
                    if (enteredSemaphore)
                    {
                        // STEP 2: Check if single sign-on is available.
                        await CheckIfMelnolinSingleSignOnIsAvailable().ConfigureAwait(false);
                    }
                }
                // Exceptions are swallowed so that the periodic check keeps on running.
                catch
                {
                }
                finally
                {
                    // The slot is released only if this tick took it; otherwise this tick would
                    // free a running check's slot.
                    if (enteredSemaphore)
                    {
                        semaphore.Release();
                    }
                }
            }, CancellationToken.None);
        };
        // Returns at once, so the first check happens only when the timer first elapses, 30
        // seconds later.
        return Task.CompletedTask;
    }

    public CloudConnectivityStatus LastKnownStatus
    {
        get => _lastKnownStatus;
        private set
        {
            // Unchanged values return early, so the event fires only on a real change.
            if (_lastKnownStatus == value) return;
            _lastKnownStatus = value;
            MelnolinSingleSignOnAvailabilityChanged?.Invoke(this, System.EventArgs.Empty);
        }
    }
}
