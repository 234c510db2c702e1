/*
 * Keeps a registry that maps each supported type to one serializer and routes every typed read and
 * write through it. The static constructor fills the dictionary once. Each entry is a
 * TypeSerializer that builds its serializer on first use and hands that same instance to every
 * later caller. Enums other than DeviceEventLogEntryType are sent to the serializer of their
 * underlying integer type; every other type uses its own entry.
 */
using Melnolin.DoseVision2.Devices.Protocol.ExtensionMethods;
using Melnolin.DoseVision2.Devices.Protocol.Types;
using System;
using System.Buffers.Binary;
using System.Buffers.Text;
using System.Collections.Generic;
using System.IO;
using System.Numerics;
using System.Threading;
using Melnolin.DoseVision2.Devices.EventLogs;

namespace Melnolin.DoseVision2.Devices.Protocol.TypeSerializers
{
    public static class ProtocolTypeSerialization
    {
        #region Static Constructors

        static ProtocolTypeSerialization()
        {
            Serializers = new Dictionary<Type, TypeSerializer>();

            RegisterTypeSerializer<float, FloatProtocolTypeSerializer>();
            RegisterTypeSerializer<bool, BooleanProtocolTypeSerializer>();

            RegisterTypeSerializer<byte[], ByteArrayProtocolTypeSerializer>();
            RegisterTypeSerializer<sbyte, SbyteProtocolTypeSerializer>();
            RegisterTypeSerializer<byte, ByteProtocolTypeSerializer>();

            RegisterTypeSerializer<short, ShortProtocolTypeSerializer>();
            RegisterTypeSerializer<ushort, UshortProtocolTypeSerializer>();

            RegisterTypeSerializer<int, IntProtocolTypeSerializer>();
            RegisterTypeSerializer<uint, UintProtocolTypeSerializer>();

            // There is no entry for long, so an enum based on long has no serializer, and reading
            // or writing it throws KeyNotFoundException.
            RegisterTypeSerializer<ulong, UlongProtocolTypeSerialiser>();
            RegisterTypeSerializer<string, StringProtocolTypeSerializer>();

            RegisterTypeSerializer<FirmwareVersion, FirmwareVersionProtocolTypeSerializer>();
            RegisterTypeSerializer<Guid, GuidSerializer>();
            RegisterTypeSerializer<RGBColour, RGBColourSerializer>();

            RegisterTypeSerializer<RGBColour[], RGBColourArrayProtocolTypeSerializer>();
            RegisterTypeSerializer<DeviceEventLogEntryType, DeviceEventLogEntryTypeSerializer>();
        }

        #endregion Static Constructors

        #region Methods

        public static bool CanSerialize<TType>()
        {
            // The key check comes first because the indexer inside GetTypeSerializer throws for
            // unregistered types. Only types that are keys count, so an enum that is not
            // registered itself returns false.
            return ProtocolTypeSerialization.Serializers.ContainsKey(typeof(TType)) == true
                && ProtocolTypeSerialization.GetTypeSerializer<TType>() is not null;
        }

        public static TType Deserialize<TType>(Stream stream)
        {
            // Event log entry types have their own registered serializer rather than using the underlying type
            if (typeof(TType).IsEnum == true && typeof(TType) != typeof(DeviceEventLogEntryType))
            {
                var enumType = typeof(TType).GetEnumUnderlyingType();

                // The underlying serializer returns a boxed integer, which unboxes straight to the
                // enum because both share the same underlying type. For example, a byte-based enum
                // is read as one byte by ByteProtocolTypeSerializer.
                return (TType)(ProtocolTypeSerialization.Serializers[enumType].Create() as IProtocolTypeSerializer)?.Deserialize(stream);
            }

            var serializer = ProtocolTypeSerialization.GetTypeSerializer<TType>();

            return serializer.DeserializeValue(stream);
        }

        public static IEnumerable<Type> GetSerializableTypes()
        {
            return ProtocolTypeSerialization.Serializers.Keys;
        }

        public static IProtocolTypeSerializer<TType> GetTypeSerializer<TType>()
        {
            // The indexer throws for an unregistered type, and ?. only guards a null entry. The
            // as-cast in Create<TType> yields null if the registered serializer does not implement
            // IProtocolTypeSerializer<TType>.
            return ProtocolTypeSerialization.Serializers[typeof(TType)]?.Create<TType>();
        }

        public static object? GetTypeSerializer(Type type)
        {
            // Unlike the generic overload, an unregistered type returns null here instead of
            // throwing.
            if (Serializers.ContainsKey(type))
            {
                if (type.IsEnum == true && type != typeof(DeviceEventLogEntryType))
                {
                    var enumType = type.GetEnumUnderlyingType();
                    return ProtocolTypeSerialization.Serializers[enumType].Create() as IProtocolTypeSerializer;
                }

                return ProtocolTypeSerialization.Serializers[type]?.Create();
            }

            return null;
        }

        private static void RegisterTypeSerializer<TType, TTypeSerializer>()
            where TTypeSerializer : IProtocolTypeSerializer<TType>, new()
        {
            // A repeat registration overwrites the entry, so the last serializer registered for a
            // type wins.
            if (ProtocolTypeSerialization.Serializers.ContainsKey(typeof(TType)) == true)
            {
                ProtocolTypeSerialization.Serializers[typeof(TType)] = new TypeSerializer(typeof(TTypeSerializer));
            }
            else
            {
                ProtocolTypeSerialization.Serializers.Add(typeof(TType), new TypeSerializer(typeof(TTypeSerializer)));
            }
        }

        public static void Serialize<TType>(TType value, Stream stream)
        {
            // As in Deserialize, event log entry types use their own registered serializer
            // rather than the underlying integer serializer.
            if (typeof(TType).IsEnum == true && typeof(TType) != typeof(DeviceEventLogEntryType))
            {
                var enumType = typeof(TType).GetEnumUnderlyingType();

                (ProtocolTypeSerialization.Serializers[enumType].Create() as IProtocolTypeSerializer)?.Serialize(value, stream);

                return;
            }

            var serializer = ProtocolTypeSerialization.GetTypeSerializer<TType>();

            serializer.SerializeValue(value, stream);
        }

        #endregion Methods

        #region Classes

        /// <summary>
        /// Holds one serializer type and builds its instance lazily, so no serializer is created
        /// until a read or write first needs it.
        /// </summary>
        private sealed class TypeSerializer
        {
            #region Fields

            private readonly Lazy<object> _instance;
            private readonly Type _type;

            #endregion Fields

            #region Constructors

            public TypeSerializer(Type type)
            {
                this._type = type;

                // ExecutionAndPublication lets only one thread run the factory, so concurrent
                // first calls still share a single instance.
                this._instance = new Lazy<object>(this.ValueFactory, LazyThreadSafetyMode.ExecutionAndPublication);
            }

            #endregion Constructors

            #region Methods

            public object Create()
            {
                return this._instance.Value;
            }

            public IProtocolTypeSerializer<TType> Create<TType>()
            {
                return this._instance.Value as IProtocolTypeSerializer<TType>;
            }

            private object ValueFactory()
            {
                // This needs a public parameterless constructor, which the new() constraint on
                // RegisterTypeSerializer guarantees for every registered type.
                return Activator.CreateInstance(this._type);
            }

            #endregion Methods
        }

        #endregion Classes

        #region Fields

        /// <summary>
        /// Written only in the static constructor, which runs once before any member is used; after
        /// that it is only read.
        /// </summary>
        private static readonly Dictionary<Type, TypeSerializer> Serializers;

        #endregion Fields
    }
}
