/*
 * Moves a ushort as two bytes in the host's BitConverter order, so 0x0102 is written 02 01 on
 * little-endian hosts.
 */
namespace Melnolin.DoseVision2.Devices.Protocol.ExtensionMethods;

public static class UInt16StreamExtensionMethods
{
    public static ushort ReadUInt16(this Stream stream)
    {
        var buffer = stream.Read(2);

        return BitConverter.ToUInt16(buffer);
    }

    public static void WriteUInt16(this Stream stream, ushort value)
    {
        var bytes = BitConverter.GetBytes(value);
        stream.Write(bytes);
    }
}
