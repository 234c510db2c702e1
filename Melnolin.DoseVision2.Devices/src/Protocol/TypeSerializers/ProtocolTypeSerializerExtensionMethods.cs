/*
 * Converts between a value and a byte array by running a typed serializer over a MemoryStream, for
 * callers that hold a buffer rather than a stream.
 */
using Melnolin.DoseVision2.Devices.Protocol.TypeSerializers;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;

namespace Melnolin.DoseVision2.Devices.Protocol.TypeSerializers
{
    [SuppressMessage("Style", "IDE0130:Namespace does not match folder structure", Justification = "This namespace must match all other serializers")]
    public static class ProtocolTypeSerializerExtensionMethods
    {
        #region Methods

        public static byte[] SerializeValueToByteArray<T>(this IProtocolTypeSerializer<T> serializer, T value)
        {
            var stream = new MemoryStream();

            serializer.SerializeValue(value, stream);

            // ToArray copies only the bytes that were written, however large the buffer grew.
            return stream.ToArray();
        }

        public static T DeserializeValueFromByteArray<T>(this IProtocolTypeSerializer<T> serializer, byte[] data)
        {
            // The stream wraps data without copying and rejects writes; any bytes beyond what the
            // serializer reads are ignored.
            var stream = new MemoryStream(data, false);

            return serializer.DeserializeValue(stream);
        }

        #endregion
    }
}
