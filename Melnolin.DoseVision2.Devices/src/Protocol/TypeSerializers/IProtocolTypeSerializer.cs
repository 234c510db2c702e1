/*
 * Defines the typed serializer contract and uses default interface implementations to bridge it to
 * the untyped IProtocolTypeSerializer. Registry code that holds only an object can then still
 * reach DeserializeValue and SerializeValue.
 */
using System.Buffers.Binary;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.ComponentModel.DataAnnotations;

namespace Melnolin.DoseVision2.Devices.Protocol.TypeSerializers
{
    [SuppressMessage("Style", "IDE0130:Namespace does not match folder structure", Justification = "This namespace must match all other serializers")]
    public interface IProtocolTypeSerializer<TType> : IProtocolTypeSerializer
    {
        #region Methods

        TType DeserializeValue(Stream stream);

        void SerializeValue(TType value, Stream stream);

        object IProtocolTypeSerializer.Deserialize(Stream stream)
        {
            return this.DeserializeValue(stream);
        }

        void IProtocolTypeSerializer.Serialize(object value, Stream stream)
        {
            // The cast throws when value is not a TType, so callers must pass the type the
            // serializer was registered for.
            this.SerializeValue((TType)value, stream);
        }

        #endregion Methods
    }
}
