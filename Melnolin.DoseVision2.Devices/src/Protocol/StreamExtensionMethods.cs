using Melnolin.DoseVision2.Devices.Protocol.ExtensionMethods;
using Melnolin.DoseVision2.Devices.Protocol.Types;
using Melnolin.DoseVision2.Devices.Protocol.TypeSerializers;

namespace Melnolin.DoseVision2.Devices.Protocol;

/// <summary>
/// Reads and writes the wire primitives (little-endian, as BitConverter gives them on this
/// platform) for the messages of every command namespace under Protocol.
/// </summary>
public static class StreamExtensionMethods
{
    /// <summary>
    /// One byte, 1 for true; any non-zero byte reads as true.
    /// </summary>
    public static bool ReadBool(this Stream stream) => stream.ReadUInt8() != 0;

    public static void WriteBool(this Stream stream, bool value) => stream.WriteUInt8(value ? (byte)1 : (byte)0);

    public static uint ReadUint(this Stream stream) => stream.ReadUInt32();

    public static void WriteUint(this Stream stream, uint value) => stream.WriteUInt32(value);

    public static int ReadInt32(this Stream stream) => BitConverter.ToInt32(stream.Read(4));

    public static void WriteInt32(this Stream stream, int value) => stream.Write(BitConverter.GetBytes(value));

    public static long ReadInt64(this Stream stream) => BitConverter.ToInt64(stream.Read(8));

    public static void WriteInt64(this Stream stream, long value) => stream.Write(BitConverter.GetBytes(value));

    public static ulong ReadUInt64(this Stream stream) => BitConverter.ToUInt64(stream.Read(8));

    public static void WriteUInt64(this Stream stream, ulong value) => stream.Write(BitConverter.GetBytes(value));

    public static short ReadShort(this Stream stream) => stream.ReadInt16();

    public static void WriteShort(this Stream stream, short value) => stream.WriteInt16(value);

    public static ushort ReadUshort(this Stream stream) => stream.ReadUInt16();

    public static void WriteUshort(this Stream stream, ushort value) => stream.WriteUInt16(value);

    /// <summary>
    /// 16 bytes in the order of <see cref="Guid.ToByteArray()"/>.
    /// </summary>
    public static Guid ReadGuid(this Stream stream) => new(stream.Read(16));

    public static void WriteGuid(this Stream stream, Guid value) => stream.Write(value.ToByteArray());

    /// <summary>
    /// Three bytes: R, G, B.
    /// </summary>
    public static RGBColour ReadRGBColour(this Stream stream) => new(stream.ReadUInt8(), stream.ReadUInt8(), stream.ReadUInt8());

    public static void WriteRGBColour(this Stream stream, RGBColour value)
    {
        stream.WriteUInt8(value.R);
        stream.WriteUInt8(value.G);
        stream.WriteUInt8(value.B);
    }

    /// <summary>
    /// Writes the value with the serializer registered for its type.
    /// </summary>
    public static void Serialize<T>(this T value, Stream stream) => ProtocolTypeSerialization.Serialize(value, stream);
}
