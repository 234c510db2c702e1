/*
 * Moves a signed byte as its raw bits, so -1 is written as 0xFF and 0xFF reads back as -1.
 */
namespace Melnolin.DoseVision2.Devices.Protocol.ExtensionMethods;

public static class Int8StreamExtensionMethods
{
    public static sbyte ReadInt8(this Stream stream)
    {
        var buffer = stream.Read(1);

        return (sbyte)buffer[0];
    }

    public static void WriteInt8(this Stream stream, sbyte value)
    {
        var bytes = new[] { (byte)value };
        stream.Write(bytes);
    }
}
