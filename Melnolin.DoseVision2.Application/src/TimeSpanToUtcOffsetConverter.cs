using System;
using Melnolin.DoseVision2.Devices.Enums;

namespace Melnolin.DoseVision2.Application
{
    /// <summary>
    /// Converter Utility Class. This class is responsible for converting between the different Time Zone formats i.e., UtcOffset and TimeSpan.
    /// </summary>
    public static class TimeSpanToUtcOffsetConverter
    {
        /// <summary>
        /// Below methods converts from UtcOffset to TimeSpan.
        /// </summary>
        /// <param name="utcOffset">Represents an offset from Coordinated Universal Time (UTC) by converting it to TimeSpan.</param>
        /// <returns>The UtcOffset, counted in quarter hours, converted to a TimeSpan.</returns>
        public static TimeSpan ConvertBack(UtcOffset utcOffset)
        {
            // The enum value counts quarter hours, and dividing by 4.0 keeps the fraction: 22
            // gives 5.5 hours and -3 gives -0.75 hours. Integer division would drop it.
            return TimeSpan.FromHours((int)utcOffset / 4.0);
        }

    }
}
