// Stand-in for the PED's bootloader (see PedSimulator.cs): entered on Reset(1), silent to application frames; it
// answers sync, the info frame and each firmware block, checking their 16-bit sums, and goes back to the application
// after the last block with the received image kept in FirmwareImage.
using System.Buffers.Binary;
using Melnolin.DoseVision2.Devices.Protocol.ExtensionMethods;

namespace Melnolin.Stubs.DeviceSimulator;

public sealed partial class PedSimulator
{
    private const byte FrameAccepted = 0x11;
    private const byte FrameRejected = 0x01;
    private const int BlockSize = 8192;

    private byte[] _image = Array.Empty<byte>();

    public bool InBootloader { get; set; }

    // The last complete image the bootloader received.
    public byte[]? FirmwareImage { get; private set; }

    // A test sets a block number here to have that block rejected once.
    public int RejectBlockOnce { get; set; } = -1;

    private static ushort Sum(IEnumerable<byte> bytes) => (ushort)bytes.Sum(b => b);

    private bool ServeBootloader(Stream stream, byte first)
    {
        if (!InBootloader)
            return false;

        switch (first)
        {
            case 0x75:
                if (stream.Read(3) is [0x55, 0x75, 0x55])
                    stream.Write(new byte[] { 0x41, 0x61 });
                break;
            case 0xFD:
                var info = stream.Read(12);
                var infoOk = Sum(info.Take(10).Prepend(first)) == BinaryPrimitives.ReadUInt16BigEndian(info.AsSpan(10));
                if (infoOk)
                    _image = new byte[BinaryPrimitives.ReadInt32BigEndian(info.AsSpan(2))];
                Answer(stream, first, 0, infoOk ? FrameAccepted : FrameRejected);
                break;
            case 0xDF:
                var header = stream.Read(8);
                var index = BinaryPrimitives.ReadUInt32BigEndian(header);
                var length = BinaryPrimitives.ReadInt32BigEndian(header.AsSpan(4));
                var data = stream.Read(length);
                var blockOk = Sum(data) == BinaryPrimitives.ReadUInt16BigEndian(stream.Read(2))
                              && index * BlockSize + length <= _image.Length;
                if (blockOk && RejectBlockOnce == index)
                {
                    RejectBlockOnce = -1;
                    blockOk = false;
                }
                if (blockOk)
                    data.CopyTo(_image, index * BlockSize);
                Answer(stream, first, index, blockOk ? FrameAccepted : FrameRejected);
                if (blockOk && index * BlockSize + length == _image.Length)
                {
                    FirmwareImage = _image;
                    InBootloader = false;
                }
                break;
        }

        return true;
    }

    private static void Answer(Stream stream, byte type, uint frame, byte status)
    {
        var reply = new byte[6];
        reply[0] = type;
        BinaryPrimitives.WriteUInt32BigEndian(reply.AsSpan(1), frame);
        reply[5] = status;
        stream.Write(reply);
        stream.Flush();
    }
}
