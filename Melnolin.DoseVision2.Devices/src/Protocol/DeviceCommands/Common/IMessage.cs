using System.IO;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common
{
    /// <summary>
    /// Interface for messages that wish to be serialiable and deserialisable via
    /// streams.
    /// </summary>
    public interface IMessage
    {
        /// <summary>
        /// Write the message into a single-use stream.
        /// </summary>
        /// <param name="stream"></param>
        void Write ( Stream        stream);

        /// <summary>
        /// Read a message out of a single-use stream.
        /// </summary>
        /// <param name="stream"></param>
        void Read ( Stream        stream);
    }
}
