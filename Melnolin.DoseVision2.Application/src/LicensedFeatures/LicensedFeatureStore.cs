/*
 * Holds the set of enabled feature names for the current user and raises FeaturesChanged each time
 * the set is rebuilt, at construction and on every UserChanged. The paid-license feature needs the
 * user's organisation to have an Active subscription. Calibration additionally needs the
 * CalibrateDevices permission. Reads and writes of the set go through a lock, and names are
 * matched case-insensitively.
 */
using Melnolin.DoseVision2.Application.Services;

namespace Melnolin.DoseVision2.Application.LicensedFeatures;

public sealed class LicensedFeatureStore : ILicensedFeatureStore
{
    #region Parameters

    /// <summary>
    /// The user manager
    /// </summary>
    private readonly IDoseVisionUserManager _identityManager;

    private IReadOnlyCollection<string> _features = Array.Empty<string>();

    /// <summary>
    /// The feature update synchronise object.
    /// </summary>
    private readonly object _featureUpdateLock = new();

    #endregion

    #region Constructors/Destructors

    public LicensedFeatureStore(IDoseVisionUserManager identityManager)
    {
        _identityManager = identityManager;
        identityManager.UserChanged += OnUserChanged;

        // The event fires here too, but nothing can have subscribed before the constructor
        // returns.
        CheckLicenses();
    }

    #endregion

    #region Events

    /// <summary>
    /// Handler list for changed features
    /// </summary>
    public event EventHandler? FeaturesChanged;

    #endregion

    #region Properties

    /// <summary>
    /// Gets the available features
    /// </summary>
    public IReadOnlyCollection<string> Features
    {
        get
        {
            lock (_featureUpdateLock)
            {
                return _features;
            }
        }
        private set
        {
            lock (_featureUpdateLock)
            {
                // A null assignment becomes an empty set, so readers never see null.
                _features = value ?? Array.Empty<string>();
            }
        }
    }

    #endregion

    #region Methods
    public bool IsEnabled(string featureName)
    {
        // Matching ignores case, so "paid license" matches PAID_LICENSE.
        return Features.Contains(featureName, StringComparer.OrdinalIgnoreCase);
    }
    private void CheckLicenses()
    {
        // Cleared first, so a reader during recalculation sees no features rather than the
        // previous user's.
        Features = Array.Empty<string>();

        HashSet<string> features = new();

        if (_identityManager.CurrentUser != null
            && _identityManager.CurrentUser.Organisation.SubscriptionStatus == Application.OpenApi.SubscriptionStatus.Active)
        {
            features.Add(FeatureNames.PAID_LICENSE);

            if (_identityManager.CurrentUser?.Permissions.Contains(OpenApi.UserPermissions.CalibrateDevices) ?? false)
            {
                features.Add(FeatureNames.CALIBRATION_FEATURE_NAME);
            }
        }
        

        // A fresh set is built on every check and swapped in whole; the stored collection is never
        // changed afterwards.
        Features = features;

        OnFeaturesChanged();
    }

    private void OnUserChanged(object sender, EventArgs e)
    {
        CheckLicenses();
    }
    private void OnFeaturesChanged()
    {
        FeaturesChanged?.Invoke(this, EventArgs.Empty);
    }

    #endregion
}
