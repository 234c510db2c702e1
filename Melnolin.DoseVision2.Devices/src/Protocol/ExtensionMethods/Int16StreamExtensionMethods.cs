/*
 * Reads and writes 16-bit signed integers as two bytes in the host's BitConverter byte order,
 * reading through the exact-length Stream.Read helper.
 */
namespace Melnolin.DoseVision2.Devices.Protocol.ExtensionMethods;

public static class Int16StreamExtensionMethods
{
    public static short ReadInt16(this Stream stream)
    {
        var buffer = stream.Read(2);

        return BitConverter.ToInt16(buffer);
    }

    public static void WriteInt16(this Stream stream, short value)
    {
        var bytes = BitConverter.GetBytes(value);
        stream.Write(bytes);
    }
}
