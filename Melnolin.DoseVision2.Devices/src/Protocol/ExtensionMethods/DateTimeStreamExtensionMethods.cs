/*
 * Writes and reads DateTime values as the device's 4-byte timestamp, which is whole seconds since
 * the DeviceTimestamp epoch stored as a uint in the host's BitConverter byte order.
 */
namespace Melnolin.DoseVision2.Devices.Protocol.ExtensionMethods;

public static class DateTimeStreamExtensionMethods
{
    /// <summary>
    /// Fractions of a second are dropped, so a round trip loses them.
    /// </summary>
    public static void WriteDateTime(this Stream stream, DateTime dateTime)
    {
        var timestamp = DeviceTimestamp.ToTimestamp(dateTime);
        WriteTimestamp(stream, timestamp);
    }

    public static DateTime ReadDateTime(this Stream stream)
    {
        var timestamp = ReadTimestamp(stream);
        return  DeviceTimestamp.ToDateTime(timestamp);
    }

    public static void WriteTimestamp(this Stream stream, uint timestamp)
    {
        var timestampBytes = BitConverter.GetBytes(timestamp);
        stream.Write(timestampBytes);
    }

    public static uint ReadTimestamp(this Stream stream)
    {
        var timestampBytes = stream.Read(4);
        return BitConverter.ToUInt32(timestampBytes);
    }
}
