using Melnolin.DoseVision2.Application.Services;

namespace Melnolin.DoseVision2.Application.Feedback;

/// <summary>
/// Tells which licensed features are enabled and notifies subscribers when they change.
/// </summary>
public interface IFeatureManagement
{
    bool IsEnabled(string featureName);

    void Subscribe(INotifyFeaturesChanged notifyFeaturesChanged);

    void Unsubscribe(INotifyFeaturesChanged notifyFeaturesChanged);
}
