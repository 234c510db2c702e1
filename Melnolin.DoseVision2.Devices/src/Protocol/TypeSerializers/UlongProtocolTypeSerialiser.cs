/*
 * Reads and writes a 64-bit unsigned integer as eight raw bytes through BitConverter, in the
 * running platform's byte order rather than a fixed wire order.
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
    [DisplayName("Int-64 (Unsigned)")]
    [Description("64-Bit Unsigned Integer")]
    #endregion
    public sealed class UlongProtocolTypeSerialiser : IProtocolTypeSerializer<ulong>
    {
        #region Methods

        public ulong DeserializeValue(Stream stream)
        {
            // BitConverter throws if it is given fewer than eight bytes.
            return BitConverter.ToUInt64(stream.Read(8));
        }

        public void SerializeValue(ulong value, Stream stream)
        {
            // ulong.MaxValue is written as eight 0xFF bytes under either byte order.
            var data = BitConverter.GetBytes(value);

            stream.Write(data);
        }

        #endregion Methods
    }
}
