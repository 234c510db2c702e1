namespace Melnolin.DoseVision2.Devices.Protocol.ExtensionMethods;

public static class ByteArrayStreamExtensionMethods
{
    public static void Write(this Stream stream, byte[] data)
    {
        // NOTE: I choose not to reuse the data.Length parameter overload because
        // the extension method on Array found by Visual Studio doesn't seem to be able
        // to find the write method

        stream.Write(data, 0, data.Length);
    }

    /// <summary>
    /// Writes a one-byte length, then the bytes. Null and empty both produce a single zero byte.
    /// Arrays over 255 bytes throw before anything is written.
    /// </summary>
    public static void WriteSizePrefixedByteArray(this Stream stream, byte[] data)
    {
        if (data != null && data.Length > byte.MaxValue)
        {
            throw new InvalidOperationException("Can't write more than 256 bytes");
        }

        var lengthPrefix = (byte)(data?.Length ?? 0);
        Write(stream, new byte[] { lengthPrefix });

        if (lengthPrefix > 0)
        {
            Write(stream, data);
        }
    }

    /// <summary>
    /// Reads the one-byte length written by WriteSizePrefixedByteArray. A zero length returns an
    /// empty array without reading further.
    /// </summary>
    public static byte[] ReadSizePrefixedByteArray(this Stream stream)
    {
        var length = stream.Read(1)[0];
        if (length == 0)
        {
            return Array.Empty<byte>();
        }

        return stream.Read(length);
    }

    public static byte[] Read(this Stream stream, int length)
    {
        var data = new byte[length];

        // Logic from https://docs.microsoft.com/en-us/windows/win32/fileio/reading-and-writing-to-a-communications-resource
        var totalBytesRead = 0;
        // Stream.Read may return fewer bytes than asked, so keep reading into the remaining space
        // until length bytes are filled. A read of 0 means the stream has ended (e.g. a closed
        // pipe), so the rest can never come.
        while (totalBytesRead < length)
        {
            var bytesRead = stream.Read(data,
               offset: totalBytesRead, count: length - totalBytesRead);

            if (bytesRead == 0)
            {
                throw new EndOfStreamException($"The stream ended after {totalBytesRead} of {length} bytes.");
            }

            totalBytesRead += bytesRead;
        }

        return data;
    }
}
