/*
 * Plugs Guid values into the serializer registry through the typed interface, so they are found
 * and handled like any other registered type.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.IO;

namespace Melnolin.DoseVision2.Devices.Protocol.TypeSerializers
{
    /// <summary>
    /// Just a wrapper of Stream.WriteGuid and stream.ReadGuid
    /// </summary>
    #region Attributes

    [DisplayName("Guid")]
    [Description("Just a wrapper of Stream.WriteGuid and stream.ReadGuid")]

    #endregion Attributes
    public sealed class GuidSerializer : IProtocolTypeSerializer<Guid>
    {
        #region Methods

        public Guid DeserializeValue(Stream stream)
        {
            return stream.ReadGuid();
        }

        /// <summary>
        /// ReadGuid and WriteGuid alone decide the byte layout, so both ends of the link must use
        /// that pair.
        /// </summary>
        public void SerializeValue(Guid value, Stream stream)
        {
            stream.WriteGuid(value);
        }

        #endregion Methods
    }
}
