namespace Melnolin.DoseVision2.Devices.Protocol.Enums
{
    /// <summary>
    ///     Status code returned by certain commands.
    /// </summary>
    public enum ResponseStatusCode : byte
    {
        /// <summary>
        /// 0x00 is the only success code.
        /// </summary>
        Ok = 0x00,
        /// <summary>
        /// The device does not recognise the command code it was sent.
        /// </summary>
        CommandNotFound = 0x01,
        /// <summary>
        /// The device refused the command.
        /// </summary>
        Unauthorised = 0x02
    }
}
