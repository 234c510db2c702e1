namespace Melnolin.DoseVision2.Application.LicensedFeatures;

/// <summary>
/// Holds the names of the features the current user is licensed for.
/// </summary>
public interface ILicensedFeatureStore
{
    event EventHandler? FeaturesChanged;

    IReadOnlyCollection<string> Features { get; }

    bool IsEnabled(string featureName);
}
