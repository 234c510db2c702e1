/*
 * Reads and writes single unsigned bytes, which the length-prefixed string helpers use for their
 * one-byte length prefix.
 */
namespace Melnolin.DoseVision2.Devices.Protocol.ExtensionMethods;

public static class UInt8StreamExtensionMethods
{
    public static byte ReadUInt8(this Stream stream)
    {
        var buffer = stream.Read(1);

        return  buffer[0];
    }

    public static void WriteUInt8(this Stream stream, byte value)
    {
        var bytes = new[] { value };
        stream.Write(bytes);
    }
}
