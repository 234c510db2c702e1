/*
 * Moves a uint as four bytes in the host's BitConverter order, reading exactly four bytes through
 * the Stream.Read helper.
 */
namespace Melnolin.DoseVision2.Devices.Protocol.ExtensionMethods;

public static class UInt32StreamExtensionMethods
{
    public static uint ReadUInt32(this Stream stream)
    {
        var buffer = stream.Read(4);

        return BitConverter.ToUInt32(buffer);
    }

    public static void WriteUInt32(this Stream stream, uint value)
    {
        var bytes = BitConverter.GetBytes(value);
        stream.Write(bytes);
    }
}
