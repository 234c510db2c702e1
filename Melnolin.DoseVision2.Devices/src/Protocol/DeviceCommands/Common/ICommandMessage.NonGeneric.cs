namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common
{
    /// <summary>
    ///     A interface defining the metadata required for a <see cref="IMessage" />. This should be implemented by a
    ///     <see cref="IMessage" />, but the implementation of which is optional.
    ///     Implementing this interface allows the use of helper methods available
    ///     when using a <see cref="T:DeviceCommand" /> instance.
    /// </summary>
    public interface ICommandMessage
    {
        /// <summary>
        ///     A command number which uniquely identifies a DoseVision <see cref="DeviceCommandType" />.
        /// </summary>
        byte CommandNumber { get; }

        /// <summary>
        ///     The <see cref="Type" /> of request.
        /// </summary>
        Type Request { get; }

        /// <summary>
        ///     The <see cref="Type" /> of response.
        /// </summary>
        Type Response { get; }
    }
}
