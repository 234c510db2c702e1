/*
 * Licensed features as named values; the feature store uses string names.
 */
namespace Melnolin.DoseVision2.Application.LicensedFeatures;

public enum Feature
{
    PaidLicense,
    Calibration
}
