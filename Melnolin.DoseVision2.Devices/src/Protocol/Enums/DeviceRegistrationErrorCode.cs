namespace Melnolin.DoseVision2.Devices.Protocol.Enums
{
    /// <summary>
    ///     Enumerates the possible error codes that can be returned after an attempt to set registration information on a device.
    ///     <seealso cref="DeviceCommandType.RegisterDevice" />
    /// </summary>
    public enum DeviceRegistrationErrorCode : byte
    {
        /// <summary>
        ///     No error, operation has completed successfully.
        /// </summary>
        Success = 0,
        /// <summary>
        ///     Indicates that the registration information  has failed due to a duplicate entry existing in the device for a different organisation.
        /// </summary>
        AlreadyRegistered = 1,
        /// <summary>
        /// Indicates that something else has gone wrong and the software or person using the software should try again or check with a system engineer why this occurred.
        /// </summary>
        Error = 2
    }
}
