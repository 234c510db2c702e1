using Melnolin.DoseVision2.Application.Feedback;
using Melnolin.DoseVision2.Application.Services;

namespace Melnolin.DoseVision2.Application.LicensedFeatures;

/// <summary>
/// Relays feature changes from the store to subscribers that are held only weakly, so subscribing
/// alone never keeps a receiver alive.
/// </summary>
public sealed class FeatureManagement : IFeatureManagement
{
    #region Parameters
    /// <summary>
    /// The license storage
    /// </summary>
    private readonly ILicensedFeatureStore _featureStore;

    /// <summary>
    /// The log
    /// </summary>
    private readonly ILogger _logger;

    /// <summary>
    /// List of Weak References used to notify of feature changes
    ///
    /// This uses weak references so that the referenced object can be garbage collected.  Other than this weak reference the object does not have any other references (to this object) so a memory leak would occur
    /// </summary>
    private readonly List<WeakReference<INotifyFeaturesChanged>> _references = new();

    /// <summary>
    /// The feature list access synchronise object
    /// </summary>
    private readonly object _featureListLock = new();
    #endregion
      #region Constructors/Destructors
    public FeatureManagement(ILicensedFeatureStore featureStore, ILogger<FeatureManagement> logger)
    {
        _featureStore = featureStore;
        // Subscribed for the lifetime of the store; nothing here removes this handler.
        _featureStore.FeaturesChanged += OnFeaturesChanged;
        _logger = logger;
    }
      #endregion
      #region Methods
    /// <summary>
    /// Drops entries whose targets have been collected. Callers already hold the lock; re-entering
    /// it is allowed because C# locks are re-entrant on the same thread.
    /// </summary>
    private void PruneWeakReferences()
    {
        lock (_featureListLock)
        {
            try
            {
                // Iterates a copy because removing from the list while enumerating it directly
                // would throw.
                foreach (var reference in _references.ToArray())
                {
                    if (!reference.TryGetTarget(out _))
                    {
                        _references.Remove(reference);
                    }
                }
            }
            catch (Exception e)
            {
                _logger.LogError(e, "Failed to remove weak references.");
            }
        }
     }

    /// <summary>
    /// Runs on whatever thread raised the store event, and calls every receiver while holding the
    /// lock.
    /// </summary>
    private void OnFeaturesChanged(object sender, EventArgs e)
    {
          lock (_featureListLock)
          {
              try
              {
                  PruneWeakReferences();

                  // An exception from one receiver ends the loop, so later receivers miss this
                  // change; it is logged rather than rethrown.
                  foreach (var reference in _references)
                  {
                      if (reference.TryGetTarget(out var notifyFeaturesChanged))
                      {
                          notifyFeaturesChanged.OnFeaturesChanged();
                      }
                  }
              }
              catch (Exception ex)
              {
                  _logger.LogError(ex, "Failed to trigger FeaturesChanged event on weak reference.");
              }
          }
      }

    /// <summary>
    /// Matching is case-insensitive because the store compares names with OrdinalIgnoreCase.
    /// </summary>
    public bool IsEnabled(string featureName)
    {
        return _featureStore.IsEnabled(featureName);
    }

    /// <summary>
    /// Subscribes for changes
    /// </summary>
    /// <param name="notifyFeaturesChanged">Receiver for events.</param>
    public void Subscribe(INotifyFeaturesChanged notifyFeaturesChanged)
    {
        lock (_featureListLock)
        {
            try
            {
                PruneWeakReferences();

                // A receiver that is already subscribed is not added again, so each receiver is
                // notified at most once per change.
                foreach (var reference in _references)
                {
                    if (reference.TryGetTarget(out var target) && target == notifyFeaturesChanged)
                    {
                        return;
                    }
                }

                _references.Add(new WeakReference<INotifyFeaturesChanged>(notifyFeaturesChanged));
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Failed to add reference to weak reference.");
            }
        }
    }

    /// <summary>
    /// Unsubscribes from changes
    /// </summary>
    /// <param name="notifyFeaturesChanged">Receiver for events.</param>
    public void Unsubscribe(INotifyFeaturesChanged notifyFeaturesChanged)
    {
        lock (_featureListLock)
        {
            try
            {
                PruneWeakReferences();

                foreach (var reference in _references)
                {
                    // Comparison is by reference. Returning straight after Remove keeps the
                    // modified list from being enumerated again.
                    if (reference.TryGetTarget(out var target) && target == notifyFeaturesChanged)
                    {
                        _references.Remove(reference);
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Failed to remove reference to weak reference.");
            }
        }
    }

      #endregion
}
