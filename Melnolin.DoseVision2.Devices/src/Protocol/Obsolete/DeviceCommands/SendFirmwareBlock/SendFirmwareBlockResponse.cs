/*
 * Carries a single unsigned 32-bit error code, written and read with the same WriteUint and
 * ReadUint helpers as the firmware block request.
 */
using System;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;


namespace Melnolin.DoseVision2.Devices.Protocol.Obsolete.DeviceCommands.SendFirmwareBlock;
using global::System;
using global::System.IO;

public sealed record SendFirmwareBlockResponse : Message
{
    public UInt32 ErrorCode { get; set; }
    public override void Read(Stream stream)
    {
        ErrorCode = stream.ReadUint();
    }
    public override void Write(Stream stream)
    {
        stream.WriteUint(ErrorCode);
    }
}
