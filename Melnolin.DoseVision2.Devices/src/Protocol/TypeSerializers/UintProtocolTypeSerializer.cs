/*
 * Reads and writes a 32-bit unsigned integer as four raw bytes in the running platform's byte
 * order through BitConverter, the same layout the signed int serializer uses.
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
    [DisplayName("Int-32 (Unsigned)")]
    [Description("32-Bit Unsigned Integer")]
    #endregion
    public sealed class UintProtocolTypeSerializer : IProtocolTypeSerializer<uint>
    {
        #region Methods

        public uint DeserializeValue(Stream stream)
        {
            // BitConverter throws if it is given fewer than four bytes.
            return BitConverter.ToUInt32(stream.Read(4));
        }

        public void SerializeValue(uint value, Stream stream)
        {
            // On a little-endian machine, 258 is written as 02 01 00 00.
            var data = BitConverter.GetBytes(value);

            stream.Write(data);
        }

        #endregion Methods
    }
}
