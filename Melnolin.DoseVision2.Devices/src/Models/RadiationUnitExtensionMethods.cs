/*
 * Converts between device units and decimal dose or dose-rate values in Sievert- or rem-based
 * units, and back. Every conversion goes through microsieverts, where one microsievert equals 100
 * device units. Conversions into device units are capped at MAXIMUM_DEVICE_UNIT_VALUE and
 * truncated to whole units.
 */
using Melnolin.DoseVision2.Devices.Enums;

namespace Melnolin.DoseVision2.Devices.Models
{
    public static class RadiationUnitExtensionMethods
    {
        /// <summary>
        /// So one device unit is 0.01 µSv; for example, 12345 units equals 123.45 µSv.
        /// </summary>
        private const ulong DEVICE_UNITS_PER_MICROSIEVERT = 100;
        private const ulong MICROSIEVERTS_PER_MILLISIEVERT = 1000;
        private const ulong MICROSIEVERTS_PER_SIEVERT = 1000000;
        private const ulong MICROSIEVERTS_PER_REM = 10000;
        private const ulong MICROSIEVERTS_PER_MILLIREM = 10;
        /// <summary>
        /// Caps every unit-based conversion into device units. It equals 10,737,418.23 µSv, roughly
        /// 10.7 Sv.
        /// </summary>
        private const ulong MAXIMUM_DEVICE_UNIT_VALUE = 1073741823; // 2^30 - 1

        /// <summary>
        /// Zero short-circuits to 0 before the unit switch. An unknown unit returns the raw device
        /// count unscaled. Example: 12345 units in MILLISIEVERT is 12345 / 100 = 123.45 µSv, then /
        /// 1000 = 0.12345 mSv.
        /// </summary>
        public static decimal ToDecimal(this Dose value, DoseUnit unit) =>
            value == 0UL
                ? 0.0m
                : unit switch
                {
                    DoseUnit.MICROSIEVERT => DeviceUnitsToMicrosieverts(value),
                    DoseUnit.MILLISIEVERT => DeviceUnitsToMillisieverts(value),
                    DoseUnit.SIEVERT => DeviceUnitsToSieverts(value),
                    DoseUnit.MILLIREM => DeviceUnitsToMillirems(value),
                    DoseUnit.REMS => DeviceUnitsToRems(value),
                    _ => value
                };

        public static decimal ToDecimal(this DoseRate value, DoseRateUnit unit) =>
            value == 0UL
                ? 0.0m
                : unit switch
                {
                    DoseRateUnit.MICROSIEVERTS_PER_HOUR => DeviceUnitsToMicrosieverts(value),
                    DoseRateUnit.MILLISIEVERTS_PER_HOUR => DeviceUnitsToMillisieverts(value),
                    DoseRateUnit.SIEVERTS_PER_HOUR => DeviceUnitsToSieverts(value),
                    DoseRateUnit.MILLIREMS_PER_HOUR => DeviceUnitsToMillirems(value),
                    DoseRateUnit.REMS_PER_HOUR => DeviceUnitsToRems(value),
                    _ => value
                };

        /// <summary>
        /// Example: 2.5 mSv becomes 2500 µSv and then 250,000 device units. An unknown unit casts
        /// the decimal directly, skipping the cap. The decimal-to-ulong cast truncates any fraction
        /// and throws OverflowException for values of -1 or lower.
        /// </summary>
        public static Dose ToDose(this decimal value, DoseUnit unit) =>
            value == 0.0m
                ? (Dose)0UL
                : (Dose)(ulong)(unit switch
                {
                    DoseUnit.MICROSIEVERT => MicrosievertsToDeviceUnits(value),
                    DoseUnit.MILLISIEVERT => MillisievertsToDeviceUnits(value),
                    DoseUnit.SIEVERT => SievertsToDeviceUnits(value),
                    DoseUnit.MILLIREM => MilliremsToDeviceUnits(value),
                    DoseUnit.REMS => RemsToDeviceUnits(value),
                    _ => value
                });

        public static DoseRate ToDoseRate(this decimal value, DoseRateUnit unit) =>
            value == 0.0m
                ? (DoseRate)0UL
                : (DoseRate)(ulong)(unit switch
                {
                    DoseRateUnit.MICROSIEVERTS_PER_HOUR => MicrosievertsToDeviceUnits(value),
                    DoseRateUnit.MILLISIEVERTS_PER_HOUR => MillisievertsToDeviceUnits(value),
                    DoseRateUnit.SIEVERTS_PER_HOUR => SievertsToDeviceUnits(value),
                    DoseRateUnit.MILLIREMS_PER_HOUR => MilliremsToDeviceUnits(value),
                    DoseRateUnit.REMS_PER_HOUR => RemsToDeviceUnits(value),
                    _ => value
                });

        /// <summary>
        /// For example, 3 mrem becomes 30 µSv and then 3000 device units.
        /// </summary>
        public static ulong MilliremsToDeviceUnits(decimal millirems) => MicrosievertsToDeviceUnits(millirems * MICROSIEVERTS_PER_MILLIREM);

        public static decimal DeviceUnitsToMillirems(ulong deviceUnits) => DeviceUnitsToMicrosieverts(deviceUnits) / MICROSIEVERTS_PER_MILLIREM;

        public static ulong RemsToDeviceUnits(decimal rems) => MicrosievertsToDeviceUnits(rems * MICROSIEVERTS_PER_REM);

        /// <summary>
        /// For example, 1,000,000 device units becomes 10,000 µSv, which is 1 rem.
        /// </summary>
        public static decimal DeviceUnitsToRems(ulong deviceUnits) => DeviceUnitsToMicrosieverts(deviceUnits) / MICROSIEVERTS_PER_REM;

        private static ulong SievertsToDeviceUnits(decimal sieverts) => MicrosievertsToDeviceUnits(sieverts * MICROSIEVERTS_PER_SIEVERT);

        private static decimal DeviceUnitsToSieverts(ulong deviceUnits) => DeviceUnitsToMicrosieverts(deviceUnits) / MICROSIEVERTS_PER_SIEVERT;

        private static ulong MillisievertsToDeviceUnits(decimal millisieverts) => MicrosievertsToDeviceUnits(millisieverts * MICROSIEVERTS_PER_MILLISIEVERT);

        private static decimal DeviceUnitsToMillisieverts(ulong deviceUnits) => DeviceUnitsToMicrosieverts(deviceUnits) / MICROSIEVERTS_PER_MILLISIEVERT;

        /// <summary>
        /// Example of the cap: 20 Sv becomes 20,000,000 µSv, or 2,000,000,000 units, which exceeds
        /// the maximum and is clamped to 1,073,741,823. Example of truncation: 0.005 µSv becomes
        /// 0.5 units, which the cast turns into 0.
        /// </summary>
        private static ulong MicrosievertsToDeviceUnits(decimal microsieverts)
        {
            var result = microsieverts * DEVICE_UNITS_PER_MICROSIEVERT;

            if (result > MAXIMUM_DEVICE_UNIT_VALUE)
            {
                result = MAXIMUM_DEVICE_UNIT_VALUE;
            }

            return (ulong)result;
        }

        /// <summary>
        /// The cast to decimal before dividing keeps the fraction, so 5 units gives 0.05 µSv rather
        /// than 0.
        /// </summary>
        private static decimal DeviceUnitsToMicrosieverts(ulong deviceUnits) => (decimal)deviceUnits / DEVICE_UNITS_PER_MICROSIEVERT;
    }
}
