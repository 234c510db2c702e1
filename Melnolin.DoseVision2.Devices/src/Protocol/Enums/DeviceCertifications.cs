using System.ComponentModel.DataAnnotations;

namespace Melnolin.DoseVision2.Devices.Protocol.Enums
{
    /// <summary>
    ///     Whether the device is certified for use as a specific type.
    /// </summary>
    [Flags]
    public enum DeviceCertifications : byte
    {
        /// <summary>
        /// Bit 0. Later certifications need their own distinct bits, because this is a [Flags]
        /// enum.
        /// </summary>
        [Display(Name = "Intrinsic Safety (IS)", Description = "Device is certified as Intrinsic Safety")]
        IntrinsicallySafe = 0x01
    }
}
