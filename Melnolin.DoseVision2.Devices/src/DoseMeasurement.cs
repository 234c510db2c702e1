/*
 * Holds one measurement, compared by value; the float CountsPerSecond, DoseRate and
 * AccumulatedDose are marked obsolete, alongside DR, AD and the decimal CPS.
 */
namespace Melnolin.DoseVision2.Devices
{
    public sealed record DoseMeasurement : System.IEquatable<Melnolin.DoseVision2.Devices.DoseMeasurement>
    {
        [System.Obsolete]
        public float CountsPerSecond { get; init; }
        [System.Obsolete]
        public float DoseRate { get; init; }
        [System.Obsolete]
        public float AccumulatedDose { get; init; }
        public Melnolin.DoseVision2.Devices.Models.DoseRate DR { get; init; }
        public Melnolin.DoseVision2.Devices.Models.Dose AD { get; init; }
        public decimal CPS { get; init; }
    }
}
