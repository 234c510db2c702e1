namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.FillScreen;

using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.ExtensionMethods;
using System.IO;

/// <summary>
/// Request for the FillScreen command
/// </summary>
public sealed record FillScreenRequest : Message
{
    /// <summary>
    /// The fill colour goes on the stream as three single bytes, one per channel, with no other
    /// framing.
    /// </summary>
    private byte red;
    private byte green;
    private byte blue;

    /// <summary>
    /// Creates a new <see cref="FillScreenRequest"/>
    /// </summary>
    public FillScreenRequest() { }

    /// <summary>
    /// Creates a new <see cref="FillScreenRequest"/>
    /// </summary>
    public FillScreenRequest(byte red, byte green, byte blue)
    {
        Red = red;
        Green = green;
        Blue = blue;
    }

    /// <summary>
    /// Red part of the fill colour
    /// </summary>
    public byte Red
    {
        get => red;
        set => red = value;
    }

    /// <summary>
    /// Green part of the fill colour
    /// </summary>
    public byte Green
    {
        get => green;
        set => green = value;
    }

    /// <summary>
    /// Blue part of the fill colour
    /// </summary>
    public byte Blue
    {
        get => blue;
        set => blue = value;
    }

    /// <inheritdoc/>
    public override void Read(Stream stream)
    {
        // The bytes come in the order red, green, blue; Write sends them in that same order, and
        // the two must keep matching.
        Red = stream.ReadUInt8();
        Green = stream.ReadUInt8();
        Blue = stream.ReadUInt8();
    }

    /// <inheritdoc/>
    public override void Write(Stream stream)
    {
        stream.WriteUInt8(Red);
        stream.WriteUInt8(Green);
        stream.WriteUInt8(Blue);
    }
}
