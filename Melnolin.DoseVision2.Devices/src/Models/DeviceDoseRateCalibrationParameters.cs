namespace Melnolin.DoseVision2.Devices.Models;

/// <summary>
/// Represents the coefficients to be used to transform a measured count rate to a dose rate.
/// </summary>
/// <param name="Scale">The scale factor M</param>
/// <param name="Exponent">The exponent factor E</param>
/// <param name="Offset">The offset factor O</param>
public record DeviceDoseRateCalibrationParameters(double Scale, double Exponent, double Offset)
{
    /// <summary>
    /// Calculates the dose rate from the measured count rate
    /// </summary>
    /// <param name="countRate">The measured count rate (#/1 second). Is converted to count per hour for use in this calculation.</param>
    /// <returns>The device measured dose rate</returns>
    /// <remarks>
    /// E(x) = M * (x * 3600) ^ E + O
    /// </remarks>
    public DoseRate CalculateDoseRate(double countRate)
    {
        // Counts per second become counts per hour, so 2/s becomes 7200.
        var countPerHour = countRate * 3600;
        // The fraction is truncated. With M=0.5, E=1, O=10, a rate of 2/s gives 0.5*7200+10 =
        // 3610.
        return (DoseRate)(ulong)(Scale * Math.Pow(countPerHour, Exponent) + Offset);
    }

    /// <summary>
    /// Calculates the count rate  from the measured dose rate
    /// </summary>
    /// <param name="doseRate">The measured dose rate (#sec/1 hour). Is converted to count per second for use in this calculation.</param>
    /// <returns>The device measured count rate (in count rate per second)</returns>
    /// <remarks>
    /// E(x) = M * (x * 3600) ^ E + O
    /// </remarks>
    public double CalculateCountRate(double doseRate)
    {
        // This inverts the formula in counts per hour. With the example above, ((3610-10)/0.5)^1 =
        // 7200.
        var result = Math.Pow((doseRate - Offset), 1.0 / Exponent) / Math.Pow(Scale, (1.0 / Exponent));

        // A non-finite result, such as NaN from a negative base with a fractional root, yields 0.
        if (double.IsFinite(result))
        {
            // The result goes back to counts per second, so 7200 becomes 2.
            return result / 3600;
        }

        return 0;
    }
}
