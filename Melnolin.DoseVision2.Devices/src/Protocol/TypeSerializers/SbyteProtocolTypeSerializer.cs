/*
 * Writes a signed byte as one raw byte and reads it back by casting, which keeps the
 * two's-complement pattern: -1 goes out as 0xFF and comes back as -1.
 */
using System.IO;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Melnolin.DoseVision2.Devices.Protocol.TypeSerializers
{
    [SuppressMessage("Style", "IDE0130:Namespace does not match folder structure", Justification = "This namespace must match all other serializers")]

    #region Attributes
    [DisplayName("Int-8 (Signed)")]
    [Description("Signed 8-bit integer value.")]
    #endregion
    public sealed class SbyteProtocolTypeSerializer : IProtocolTypeSerializer<sbyte>
    {
        public void SerializeValue(sbyte value, Stream stream)
        {
            stream.WriteByte((byte)value);
        }

        public sbyte DeserializeValue(Stream stream)
        {
            // At the end of the stream, ReadByte returns -1, which also casts to -1.
            return (sbyte)stream.ReadByte();
        }
    }
}
