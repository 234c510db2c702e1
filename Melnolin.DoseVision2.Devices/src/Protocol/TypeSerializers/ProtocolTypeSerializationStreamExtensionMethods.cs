/*
 * Gives Stream shorthand read and write methods that all go through the ProtocolTypeSerialization
 * registry, so the bytes match whichever serializer is registered for each type.
 */
using System;
using System.Buffers.Binary;
using System.IO;

namespace Melnolin.DoseVision2.Devices.Protocol.TypeSerializers
{
    public static class ProtocolTypeSerializationStreamExtensionMethods
    {
        #region Methods

        public static T Deserialize<T>(this Stream stream)
        {
            return ProtocolTypeSerialization.Deserialize<T>(stream);
        }

        public static T ReadEnum<T>(this Stream stream)
            where T : Enum
        {
            return stream.Deserialize<T>();
        }

        /// <summary>
        /// Resolves to IntProtocolTypeSerializer, so it reads four bytes in platform byte order;
        /// ReadUshort and WriteUshort likewise take two bytes.
        /// </summary>
        public static int ReadInt(this Stream stream)
        {
            return stream.Deserialize<int>();
        }

        public static ushort ReadUshort(this Stream stream)
        {
            return stream.Deserialize<ushort>();
        }

        /// <summary>
        /// Takes the stream first and the value second, the reverse of
        /// ProtocolTypeSerialization.Serialize, to which it forwards.
        /// </summary>
        public static void Serialize<T>(this Stream stream, T value)
        {
            ProtocolTypeSerialization.Serialize(value, stream);
        }

        /// <summary>
        /// Writes the enum through its underlying integer serializer, except for
        /// DeviceEventLogEntryType, as ReadEnum reads it.
        /// </summary>
        public static void WriteEnum<T>(this Stream stream, T value)
            where T : Enum
        {
            stream.Serialize(value);
        }

        public static void WriteInt(this Stream stream, int value)
        {
            // T is inferred as int here, so the int entry is used.
            stream.Serialize(value);
        }

        public static void WriteUshort(this Stream stream, ushort value)
        {
            stream.Serialize(value);
        }

        #endregion Methods
    }
}
