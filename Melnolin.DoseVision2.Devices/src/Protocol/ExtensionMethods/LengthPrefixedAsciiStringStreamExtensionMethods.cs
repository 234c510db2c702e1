/*
 * Encodes ASCII text either in a fixed-width, NUL-padded field or behind a one-byte length prefix,
 * and the prefixed form reuses the fixed-width reader and writer with the prefix as width.
 */
using System.Text;

namespace Melnolin.DoseVision2.Devices.Protocol.ExtensionMethods;

public static class LengthPrefixedAsciiStringStreamExtensionMethods
{
    public static string ReadFixedLengthAsciiString(this Stream stream, int maxLength)
    {
        var stringBytes = stream.Read(maxLength);
        var value = Encoding.ASCII.GetString(stringBytes);

        return value.TrimEnd('\0').Trim();
    }

    public static void WriteFixedLengthAsciiString(this Stream stream, string value, int maxLength)
    {
        // Trims, pads with NUL to maxLength and cuts to maxLength, so "AB" with 4 gives A, B, 0,
        // 0.
        var paddedValue = (value ?? string.Empty).Trim().PadRight(maxLength,'\0')
            .Substring(0, maxLength);

        var bytes = Encoding.ASCII.GetBytes(paddedValue);
        stream.Write(bytes);
    }

    public static string ReadLengthPrefixedAsciiString(this Stream stream)
    {
        var length = stream.ReadUInt8();

        if (length == 0)
        {
            return string.Empty;
        }

        return stream.ReadFixedLengthAsciiString(length);
    }

    public static void WriteLengthPrefixedAsciiString(this Stream stream, string value)
    {
        // The prefix counts the untrimmed length, so " A" writes 2, then A and one NUL.
        var valueLength = (byte)(value?.Length ?? 0);
        stream.WriteUInt8(valueLength);

        if (value != null && valueLength > 0)
        {
            stream.WriteFixedLengthAsciiString(value, valueLength);
        }
    }
}
