/*
 * Tracks the signed-in user profile. It restores a stored profile at start-up, and signs in or
 * refreshes through an OpenID Connect manager before fetching the profile from an endpoint and
 * persisting it. Every change to the current user goes through one private setter, which raises
 * UserChanged. Loading a profile also raises a synchronisation request through the asynchronous
 * event manager. Until InitialiseAsync runs, CurrentUser stays null even when a profile is stored.
 */
using Microsoft.Extensions.Logging;
using Melnolin.DoseVision2.Application.OpenApi;
using Melnolin.DoseVision2.Application.Services.Authentication;
using Melnolin.DoseVision2.Application.Services.Common;
using Melnolin.DoseVision2.Devices;

namespace Melnolin.DoseVision2.Application.Services;

public sealed class DoseVisionUserManager : IDoseVisionUserManager, IAsyncInitialisable
{
    #region Fields

    private readonly IOpenIdConnectAuthenticationManager _openIdConnectAuthenticationManager;
    private readonly IDoseVisionUserStore _doseVisionUserStore;
    private readonly IDoseVisionUserEndpoint _doseVisionUserEndpoint;
    private readonly IAsynchronousEventManager _asynchronousEventManager;
    /// <summary>
    /// Backing field for CurrentUser; assign it only through the property so that UserChanged
    /// fires.
    /// </summary>
    private UserProfile? _currentUser;

    private readonly ILogger<DoseVisionUserManager> _logger;

    #endregion

    #region Constructor

    public DoseVisionUserManager(IDoseVisionUserStore doseVisionUserStore,
        IOpenIdConnectAuthenticationManager openIdConnectAuthenticationManager,
        ILogger<DoseVisionUserManager> logger,
        IDoseVisionUserEndpoint doseVisionUserEndpoint,
        IAsynchronousEventManager asynchronousEventManager)
    {
        _doseVisionUserStore = doseVisionUserStore;
        _openIdConnectAuthenticationManager = openIdConnectAuthenticationManager;
        _logger = logger;
        _doseVisionUserEndpoint = doseVisionUserEndpoint;
        _asynchronousEventManager = asynchronousEventManager;
    }

    #endregion

    #region Public Properties

    public UserProfile? CurrentUser
    {
        get => _currentUser;
        private set
        {
            // Skips the event when the new value equals the old one by ==, so assigning the same
            // profile or null twice raises nothing.
            if (_currentUser == value) return;
            var previous = _currentUser;
            _currentUser = value;
            // Raised synchronously after the field is updated, so handlers already see the new
            // value through CurrentUser.
            UserChanged?.Invoke(this, new DoseVisionUserChangedEventArg(previous, value));
        }
    }

    public event EventHandler<DoseVisionUserChangedEventArg>? UserChanged;

    #endregion

    #region Public Methods

    public async Task InitialiseAsync(CancellationToken cancellationToken = default)
    {
        _logger.LogTrace("User manager initialising.");
        // Restores the stored profile; going from null to a stored user raises UserChanged.
        CurrentUser = await _doseVisionUserStore.Get(cancellationToken).ConfigureAwait(false);
        _asynchronousEventManager.Raise(this, new RequestSynchronisationEventArgs());
    }

    public async Task<UserProfile?> SignIn(CancellationToken cancellationToken = default)
    {
        _logger.LogTrace("User manager signing-in.");
        if (await _openIdConnectAuthenticationManager.SignIn(cancellationToken).ConfigureAwait(false) == null)
        {
            // A null sign-in result clears the current user, which raises UserChanged if a user
            // was set.
            CurrentUser = null;
            return null;
        }
        return await RefreshDoseVisionUser(cancellationToken).ConfigureAwait(false);
    }

    private async Task<UserProfile?> RefreshDoseVisionUser(CancellationToken cancellationToken = default)
    {
        var user = await _doseVisionUserEndpoint.Request(request: new DoseVisionProfileRequest(),
            cancellationToken: cancellationToken).ConfigureAwait(false);
        // The store is written before CurrentUser is assigned, so UserChanged handlers run only
        // after persistence has completed.
        await _doseVisionUserStore.ClearOrSet(user, cancellationToken).ConfigureAwait(false);
        _asynchronousEventManager.Raise(this, new RequestSynchronisationEventArgs());
        return CurrentUser = user;
    }

    public async Task SignOut(CancellationToken cancellationToken = default)
    {
        _logger.LogTrace("User manager signing-out.");
        // Cleared first, so UserChanged handlers run before the authentication sign-out and the
        // store clear finish.
        CurrentUser = null;
        await _openIdConnectAuthenticationManager.SignOut(cancellationToken).ConfigureAwait(false);
        await _doseVisionUserStore.Clear(cancellationToken).ConfigureAwait(false);
    }

    public async Task<UserProfile?> Refresh(CancellationToken cancellationToken = default)
    {
        _logger.LogTrace("User manager refreshing signing-in.");
        // Unlike SignIn, a null refresh result leaves the current user unchanged.
        if (await _openIdConnectAuthenticationManager.Refresh(cancellationToken).ConfigureAwait(false) == null) return null;
        return await RefreshDoseVisionUser(cancellationToken).ConfigureAwait(false);
    }

    #endregion
}
