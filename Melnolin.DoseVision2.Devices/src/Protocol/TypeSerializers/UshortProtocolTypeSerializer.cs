/*
 * Reads and writes a 16-bit unsigned integer as two raw bytes in the running platform's byte
 * order. The short serializer and the stream helpers ReadUshort and WriteUshort all end up here.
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
    [DisplayName("Int-16 (Unsigned)")]
    [Description("16-Bit Unsigned Integer")]
    #endregion
    public sealed class UshortProtocolTypeSerializer : IProtocolTypeSerializer<ushort>
    {
        #region Methods

        public ushort DeserializeValue(Stream stream)
        {
            return BitConverter.ToUInt16(stream.Read(2));
        }

        public void SerializeValue(ushort value, Stream stream)
        {
            // On a little-endian machine, 0x1234 is written as 34 12.
            var data = BitConverter.GetBytes(value);

            stream.Write(data);
        }

        #endregion Methods
    }
}
