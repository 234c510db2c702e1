/*
 * Stores a 16-bit signed integer by reinterpreting it as unsigned and reusing the registry's
 * ushort serializer, so it takes the same two bytes and byte order.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.IO;

namespace Melnolin.DoseVision2.Devices.Protocol.TypeSerializers
{
    [SuppressMessage("Style", "IDE0130:Namespace does not match folder structure", Justification = "This namespace must match all other serializers")]

    #region Attributes
    [DisplayName("Int-16 (Signed)")]
    [Description("16-bit signed integer")]
    #endregion
    public sealed class ShortProtocolTypeSerializer : IProtocolTypeSerializer<short>
    {
        #region Methods

        public short DeserializeValue(Stream stream)
        {
            // The casts keep the bit pattern: -2 is written as 65534 and read back as -2.
            return (short)stream.ReadUshort();
        }

        public void SerializeValue(short value, Stream stream)
        {
            stream.WriteUshort((ushort)value);
        }

        #endregion Methods
    }
}
