/*
 * Checksum starts at zero and is never reset, so it covers everything passed since construction;
 * seeking, length and position throw.
 */
namespace Melnolin.DoseVision2.Devices.Protocol;

/// <summary>
/// Passes reads and writes through to another stream and keeps the 8-bit sum of every byte that
/// went through it.
/// </summary>
public sealed class ChecksumStream : Stream
{
    private readonly Stream _stream;

    public ChecksumStream(Stream stream)
    {
        _stream = stream;
    }

    public byte Checksum { get; private set; }

    public override int Read(byte[] buffer, int offset, int count)
    {
        var read = _stream.Read(buffer, offset, count);
        // Adds only the bytes actually read, which can be fewer than count, and nothing at end of
        // stream.
        Add(buffer, offset, read);
        return read;
    }

    public override void Write(byte[] buffer, int offset, int count)
    {
        _stream.Write(buffer, offset, count);
        // Summed after the inner write returns, so a write that throws adds nothing.
        Add(buffer, offset, count);
    }

    private void Add(byte[] buffer, int offset, int count)
    {
        for (var i = offset; i < offset + count; i++)
        {
            // Byte addition wraps modulo 256: a sum of 200 plus 100 leaves 44.
            Checksum += buffer[i];
        }
    }

    public override void Flush() => _stream.Flush();
    public override bool CanRead => _stream.CanRead;
    public override bool CanWrite => _stream.CanWrite;
    public override bool CanSeek => false;
    public override long Length => throw new NotSupportedException();
    public override long Position { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
    public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();
    public override void SetLength(long value) => throw new NotSupportedException();
}
