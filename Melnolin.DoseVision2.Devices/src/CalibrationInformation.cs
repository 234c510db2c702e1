namespace Melnolin.DoseVision2.Devices
{
    /// <summary>
    /// Calibration Information
    /// </summary>
    public record CalibrationInformation
    {
        /// <summary>
        /// A - Constant 1 
        /// </summary>
        public float A { get; init; }
        /// <summary>
        /// B - Constant 2
        /// </summary>
        public float B { get; init; }
        /// <summary>
        /// U - Constant 3
        /// </summary>
        public float U { get; init; }

        /// <summary>
        /// R - Constant 4
        /// </summary>
        public float R { get; init; }
        /// <summary>
        /// Date of Calibration 
        /// </summary>
        public uint DateOfCalibration { get; init; }

        /// <summary>
        /// Next Calibration Due On
        /// </summary>
        public uint NextCalibrationDueOn { get; init; } 

    }
}
