/*
 * Maps Feature enum values to the names that the licensed feature store holds. Values without an
 * explicit case fall back to their enum name through string interpolation.
 */
namespace Melnolin.DoseVision2.Application.LicensedFeatures;
public static class FeatureNames
{
    #region Parameters

    public const string CALIBRATION_FEATURE_NAME = "Calibration";
    public const string PAID_LICENSE = "Paid License";

    #endregion

    #region Methods
    public static string GetFeatureName(this Feature featureName)
    {
        return featureName switch
        {
            Feature.PaidLicense => PAID_LICENSE,
            Feature.Calibration => CALIBRATION_FEATURE_NAME,
            _ => $"{featureName}"
        };
    }

    #endregion
}
