/*
 * Lets callers check Feature enum values instead of strings. Each value is mapped to its name with
 * GetFeatureName and passed to IsEnabled; the params overload is true when any one is enabled and
 * false for an empty list.
 */
using Melnolin.DoseVision2.Application.Feedback;

namespace Melnolin.DoseVision2.Application.LicensedFeatures;

public static class FeatureManagementFlagsExtensionMethods
{
    #region Methods

    public static bool HasPaidLicense(this IFeatureManagement featureManagement)
    {
        return featureManagement.IsEnabled(Feature.PaidLicense);
    }

    public static bool IsEnabled(this IFeatureManagement featureManagement, params Feature[] feature)
    {
        return feature.Select(feature1 => feature1.GetFeatureName()).Any(featureManagement.IsEnabled);
    }

    #endregion
}
