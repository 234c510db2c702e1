/*
 * Reads and writes a 32-bit signed integer as four raw bytes in the running platform's byte order,
 * because BitConverter follows the machine's endianness rather than a fixed wire order.
 */
using Melnolin.DoseVision2.Devices.Protocol.ExtensionMethods;
using System;
using System.IO;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Melnolin.DoseVision2.Devices.Protocol.TypeSerializers
{
    [SuppressMessage("Style", "IDE0130:Namespace does not match folder structure", Justification = "This namespace must match all other serializers")]

    #region Attributes
    [DisplayName("Int-32 (Signed)")]
    [Description("32-Bit Signed Integer")]
    #endregion
    public sealed class IntProtocolTypeSerializer : IProtocolTypeSerializer<int>
    {
        #region Methods

        public int DeserializeValue(Stream stream)
        {
            // BitConverter throws if it is given fewer than four bytes.
            return BitConverter.ToInt32(stream.Read(4));
        }

        public void SerializeValue(int value, Stream stream)
        {
            // On a little-endian machine, 1 is written as 01 00 00 00.
            var data = BitConverter.GetBytes(value);
            stream.Write(data);
        }

        #endregion Methods
    }
}
