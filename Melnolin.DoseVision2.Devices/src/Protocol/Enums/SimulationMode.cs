using System.ComponentModel.DataAnnotations;

namespace Melnolin.DoseVision2.Devices.Protocol.Enums
{
    /// <summary>
    ///     The quantity simulated on the device.
    /// </summary>
    public enum SimulationMode : byte
    {
        /// <summary>
        ///     Simulates the dose rate.
        /// </summary>
        [Display(Name = "DoseRate", Description = "DoseRate")]
        DoseRate = 0,

        /// <summary>
        ///     Simulates the dose.
        /// </summary>
        [Display(Name = "Dose", Description = "Dose")]
        Dose = 1
    }
}
