namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.FillScreen;

using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using System.IO;

/// <summary>
/// Response for the FillScreen command
/// </summary>
public sealed record FillScreenResponse : Message
{
    /// <inheritdoc/>
    public override void Read(Stream stream) { }

    /// <inheritdoc/>
    public override void Write(Stream stream) { }
}
