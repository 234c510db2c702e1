/*
 * Adapts the ReadRGBColour and WriteRGBColour stream helpers to the typed serializer interface, so
 * a single colour can be registered and looked up like other protocol types.
 */
using Melnolin.DoseVision2.Devices.Protocol.Types;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.IO;

namespace Melnolin.DoseVision2.Devices.Protocol.TypeSerializers
{
    #region Attributes
    [DisplayName("RGB Colour")]
    [Description("RGB colour")]
    #endregion
    public sealed record RGBColourSerializer : IProtocolTypeSerializer<RGBColour>
    {
        public RGBColour DeserializeValue(Stream stream)
        {
            return stream.ReadRGBColour();
        }

        public void SerializeValue(RGBColour value, Stream stream)
        {
            stream.WriteRGBColour(value);
        }
    }
}
