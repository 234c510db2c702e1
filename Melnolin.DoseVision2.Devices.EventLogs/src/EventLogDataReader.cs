/*
 * Reads a byte array front to back as little-endian fields, moving one shared position forward, so
 * fields must be read in the order they were written.
 */
using System.Buffers.Binary;

namespace Melnolin.DoseVision2.Devices.EventLogs;

/// <summary>
/// Reads little-endian values from one block of event log data. A read past the end throws.
/// </summary>
public sealed class EventLogDataReader
{
    private readonly byte[] _data;
    private int _position;

    public EventLogDataReader(byte[] data)
    {
        _data = data;
    }

    public bool HasMoreData => _position < _data.Length;

    private ReadOnlySpan<byte> Take(int count)
    {
        // A short read throws before moving the position: for 10 bytes at position 8, asking for 4
        // leaves 2, which is less than 4, so it throws.
        if (_data.Length - _position < count)
            throw new EndOfStreamException($"Event log data ends at {_data.Length}; {count} bytes wanted at {_position}.");

        // The span points into _data rather than copying it.
        var span = _data.AsSpan(_position, count);
        _position += count;
        return span;
    }

    public byte ReadByte() => Take(1)[0];
    /// <summary>
    /// Any non-zero byte reads as true.
    /// </summary>
    public bool ReadBool() => ReadByte() != 0;
    public ushort ReadUInt16() => BinaryPrimitives.ReadUInt16LittleEndian(Take(2));
    public uint ReadUInt32() => BinaryPrimitives.ReadUInt32LittleEndian(Take(4));
    public int ReadInt32() => BinaryPrimitives.ReadInt32LittleEndian(Take(4));
    public ulong ReadUInt64() => BinaryPrimitives.ReadUInt64LittleEndian(Take(8));
    /// <summary>
    /// Guid reads its first three fields little-endian from these 16 bytes.
    /// </summary>
    public Guid ReadGuid() => new(Take(16));
}
