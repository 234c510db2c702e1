using System.IO;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.ExtensionMethods;
using Melnolin.DoseVision2.Devices.Protocol.TypeSerializers;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.DeviceInfo;

/// <summary>
/// C:13h. Device Information Response
/// </summary>
public sealed record DeviceInfoResponse : Message
{
    /// <summary>
    /// Device uses PTB for non-volatile memory storage
    /// </summary>
    public byte IsPtbSet { get; set; }

    /// <summary>
    /// Name-agnostic serial number of the board
    /// </summary>
    public uint MelnolinSerial { get; set; }

    /// <summary>
    /// Word sized segment of the ID on the MSP MCU
    /// </summary>
    public uint MCUSerial1 { get; set; }

    /// <summary>
    /// Word sized segment of the ID on the MSP MCU
    /// </summary>
    public uint MCUSerial2 { get; set; }

    /// <summary>
    /// Word sized segment of the ID on the MSP MCU
    /// </summary>
    public uint MCUSerial3 { get; set; }

    /// <summary>
    /// Word sized segment of the ID on the MSP MCU
    /// </summary>
    public uint MCUSerial4 { get; set; }

    /// <summary>
    /// 6-byte MAC address in big endian order.
    /// MAC1 is MSByte and MAC6 is LSByte
    /// </summary>
    public byte BluetoothMAC1 { get; set; }

    /// <summary>
    /// 6-byte MAC address in big endian order.
    /// MAC1 is MSByte and MAC6 is LSByte
    /// </summary>
    public byte BluetoothMAC2 { get; set; }

    /// <summary>
    /// 6-byte MAC address in big endian order.
    /// MAC1 is MSByte and MAC6 is LSByte
    /// </summary>
    public byte BluetoothMAC3 { get; set; }

    /// <summary>
    /// 6-byte MAC address in big endian order.
    /// MAC1 is MSByte and MAC6 is LSByte
    /// </summary>
    public byte BluetoothMAC4 { get; set; }

    /// <summary>
    /// 6-byte MAC address in big endian order.
    /// MAC1 is MSByte and MAC6 is LSByte
    /// </summary>
    public byte BluetoothMAC5 { get; set; }

    /// <summary>
    /// 6-byte MAC address in big endian order.
    /// MAC1 is MSByte and MAC6 is LSByte
    /// </summary>
    public byte BluetoothMAC6 { get; set; }

    /// <summary>
    /// Storage space (in pages) used on the NVM
    /// </summary>
    public uint NVMPagesUsed { get; set; }

    /// <summary>
    /// Remaining unused pages in nvm that are bad.
    /// Based on bit width of buffer used for comparing checksums.
    /// Setting BlockReadSize bigger will increase this number to a maximum
    /// of 32 pages if set to True.
    /// </summary>
    public uint NVMBadPages { get; set; }

    /// <summary>
    /// Button Presses since microcontroller started
    /// </summary>
    public uint ButtonLongPressesSinceStart { get; set; }

    /// <inheritdoc />
    public override void Read(Stream stream)
    {
        // Fields are read in wire order, and Write must emit them in this same sequence;
        // reordering, adding or dropping a field on either side shifts every later field and
        // misreads the rest of the reply. If each uint takes four bytes, the body is 1 + 5×4 + 6 +
        // 3×4 = 39 bytes.
        IsPtbSet = stream.ReadUInt8();
        MelnolinSerial = ProtocolTypeSerialization.Deserialize<uint>(stream);
        MCUSerial1 = ProtocolTypeSerialization.Deserialize<uint>(stream);
        MCUSerial2 = ProtocolTypeSerialization.Deserialize<uint>(stream);
        MCUSerial3 = ProtocolTypeSerialization.Deserialize<uint>(stream);
        MCUSerial4 = ProtocolTypeSerialization.Deserialize<uint>(stream);
        // The MAC is read one byte at a time, most significant first, so no multi-byte byte-order
        // handling applies to it. For 00:1A:2B:3C:4D:5E, MAC1 is 0x00 and MAC6 is 0x5E.
        BluetoothMAC1 = stream.ReadUInt8();
        BluetoothMAC2 = stream.ReadUInt8();
        BluetoothMAC3 = stream.ReadUInt8();
        BluetoothMAC4 = stream.ReadUInt8();
        BluetoothMAC5 = stream.ReadUInt8();
        BluetoothMAC6 = stream.ReadUInt8();
        // These three counters follow the MAC bytes directly, with no padding between the byte
        // fields and the next uint.
        NVMPagesUsed = ProtocolTypeSerialization.Deserialize<uint>(stream);
        NVMBadPages = ProtocolTypeSerialization.Deserialize<uint>(stream);
        ButtonLongPressesSinceStart = ProtocolTypeSerialization.Deserialize<uint>(stream);
    }

    /// <inheritdoc />
    public override void Write(Stream stream)
    {
        // Keep this sequence identical to Read, field for field, so a written reply reads back
        // into the same values.
        IsPtbSet.Serialize(stream);
        MelnolinSerial.Serialize(stream);
        MCUSerial1.Serialize(stream);
        MCUSerial2.Serialize(stream);
        MCUSerial3.Serialize(stream);
        MCUSerial4.Serialize(stream);
        // Written MSByte first to match the order Read expects.
        BluetoothMAC1.Serialize(stream);
        BluetoothMAC2.Serialize(stream);
        BluetoothMAC3.Serialize(stream);
        BluetoothMAC4.Serialize(stream);
        BluetoothMAC5.Serialize(stream);
        BluetoothMAC6.Serialize(stream);
        NVMPagesUsed.Serialize(stream);
        NVMBadPages.Serialize(stream);
        ButtonLongPressesSinceStart.Serialize(stream);
    }
}
