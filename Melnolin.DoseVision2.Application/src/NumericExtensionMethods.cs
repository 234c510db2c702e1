/*
 * Clamps int and double values into the inclusive range min to max, returning the bound that was
 * crossed; for example, 12 clipped to 0..10 gives 10.
 */
namespace Melnolin.DoseVision2.Application
{
	public static class NumericExtensionMethods
	{
		public static int Clip(this int value, int min, int max)
		{
			if (value < min)
				return min;

			if (value > max)
				return max;

			return value;
		}

		/// <summary>
		/// A NaN value fails both comparisons and is returned unchanged.
		/// </summary>
		public static double Clip(this double value, double min, double max)
		{
			if (value < min)
				return min;

			if (value > max)
				return max;

			return value;
		}
	}
}
