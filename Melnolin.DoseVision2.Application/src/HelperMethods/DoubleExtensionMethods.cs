/*
 * Inclusive range check that rejects NaN and infinities; IsBetween(5, 0, 5) is true.
 */
namespace Melnolin.DoseVision2.Application.HelperMethods;
public static class DoubleExtensionMethods
{
    public static bool IsBetween(this double value, double min, double max)
    {
        return double.IsFinite(value) && value >= min && value <= max;
    }
}
