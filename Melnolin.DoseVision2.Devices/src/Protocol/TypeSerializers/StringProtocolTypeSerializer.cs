/*
 * Writes a string as one length byte followed by its ASCII bytes. It reads the string back by
 * taking that byte as a count and decoding that many bytes.
 */
using Melnolin.DoseVision2.Devices.Protocol.ExtensionMethods;
using System;
using System.Buffers;
using System.Buffers.Text;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Text;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Melnolin.DoseVision2.Devices.Protocol.TypeSerializers
{
    [SuppressMessage("Style", "IDE0130:Namespace does not match folder structure", Justification = "This namespace must match all other serializers")]

    #region Attributes
    [DisplayName("String")]
    [Description("ASCII encoded UCSD Pascal string (size pre-fixed). A single unsigned byte is written before the start of the ASCII encoded string representing the length of the string, this limits the maximum length of any string value to 256 ASCII characters.")]

    #endregion
    public sealed class StringProtocolTypeSerializer : IProtocolTypeSerializer<string>
    {
        #region Methods

        public void SerializeValue(string value, Stream stream)
        {
            // Null is written as a zero length, so it reads back as an empty string, not null.
            if (value == null)
            {
                stream.WriteByte(0);
                
                return;
            }

            // The prefix is one byte, so at most 255 bytes are sent and longer strings are cut
            // to that length. ASCII gives one byte per character, with non-ASCII turned into
            // '?'.
            byte[] data = Encoding.ASCII.GetBytes(value);

            // For example, a 300-character string gives a count of 255, so its last 45 characters
            // are dropped.
            int count = Math.Min(data.Length, byte.MaxValue);

            stream.WriteByte((byte)count);

            stream.Write(data, 0, count);
        }

        public string DeserializeValue(Stream stream)
        {
            var length = stream.ReadUInt8();

            // A zero length skips the read and returns string.Empty.
            if (length > 0)
            {
                var strBytes = stream.Read(length);

                // ASCII decoding turns any byte above 127 into '?'.
                return Encoding.ASCII.GetString(strBytes);
            }

            return string.Empty;
        }

        #endregion Methods
    }
}
