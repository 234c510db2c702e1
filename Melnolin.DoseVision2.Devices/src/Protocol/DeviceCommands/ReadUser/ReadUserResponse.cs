/*
 * Carries a user's Guid followed by a display name handled with a fixed ASCII length of 20, read
 * and written in that same order.
 */
using System;
using System.IO;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.ExtensionMethods;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadUser;

public sealed record ReadUserResponse : Message
{
    public Guid Id { get; set; }

    /// <summary>
    /// Unlike ReadStringDataResponse, this property has no initializer, so it stays null until Read
    /// runs or a caller sets it.
    /// </summary>
    public string DisplayName { get; set; }

    public override void Read(Stream stream)
    {
        Id = stream.ReadGuid();
        DisplayName = stream.ReadFixedLengthAsciiString(20);
    }

    public override void Write(Stream stream)
    {
        stream.WriteGuid(Id);
        stream.WriteFixedLengthAsciiString(DisplayName, 20);
    }
}
