/*
 * Writes an RGB colour array as one length byte followed by each colour through WriteRGBColour. It
 * reads the array back by reading that many colours in the same order.
 */
using Melnolin.DoseVision2.Devices.Protocol.ExtensionMethods;
using Melnolin.DoseVision2.Devices.Protocol.Types;
using System.IO;
using System.Diagnostics.CodeAnalysis;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Melnolin.DoseVision2.Devices.Protocol.TypeSerializers
{
    [SuppressMessage("Style", "IDE0130:Namespace does not match folder structure", Justification = "This namespace must match all other serializers")]

    #region Attributes
    [DisplayName("RGB Colour Array")]
    [Description("UCSD Pascal RGB colour array (size pre-fixed). A single unsigned byte is written before the start of the array representing the length of the array, this limits the maximum length of any array to 256 bytes.")]
    #endregion
    public sealed class RGBColourArrayProtocolTypeSerializer : IProtocolTypeSerializer<RGBColour[]>
    {
        #region Methods

        public void SerializeValue(RGBColour[] value, Stream stream)
        {
            // The cast keeps only the low eight bits, so an array must hold at most 255 colours;
            // 300 colours would write a length of 44. A null array throws at value.Length.
            stream.WriteByte((byte)value.Length);

            for (int index = 0; index < value.Length; index++)
            {
                RGBColour colour = value[index];

                stream.WriteRGBColour(colour);
            }
        }

        public RGBColour[]? DeserializeValue(Stream stream)
        {
            byte length = stream.ReadUInt8();

            // A length byte of 0 gives an empty array, never null.
            RGBColour[] colours = new RGBColour[length];

            for (int index = 0; index < length; index++)
            {
                colours[index] = stream.ReadRGBColour();
            }

            return colours;
        }

        #endregion Methods
    }
}
