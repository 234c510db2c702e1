namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.DrawPixels;

using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.TypeSerializers;
using Melnolin.DoseVision2.Devices.Protocol.Types;
using System;
using System.IO;

/// <summary>
/// Request for the DrawPixels command
/// </summary>
public sealed record DrawPixelsRequest : Message
{
    /// <summary>
    /// Maximum number of pixels which can be drawn in one request
    /// </summary>
    public const int MaximumNumberOfPixels = 80;

    private ushort x;
    /// <summary>
    /// The x co-ordinate of the top left corner of the pixels to be displayed
    /// </summary>
    public ushort X
    {
        get => x;
        set => x = value;
    }
    private ushort y;
    /// <summary>
    /// The y co-ordinate of the top left corner of the pixels to be displayed
    /// </summary>
    public ushort Y
    {
        get => y;
        set => y = value;
    }
    /// <summary>
    /// Starts as an empty array, so a request built with no pixels set still writes a pixel list of
    /// length zero.
    /// </summary>
    private RGBColour[] pixels = Array.Empty<RGBColour>();
    /// <summary>
    /// The pixels to display
    /// </summary>
    public RGBColour[] Pixels
    {
        get => pixels;
        set => pixels = value;
    }
    /// <inheritdoc/>
    public override void Read(Stream stream)
    {
        // The stream holds X, then Y, then the pixel array; Write emits the same order, and the
        // two must change together.
        X = ProtocolTypeSerializationStreamExtensionMethods.Deserialize<ushort>(stream);
        Y = ProtocolTypeSerializationStreamExtensionMethods.Deserialize<ushort>(stream);
        Pixels = ProtocolTypeSerializationStreamExtensionMethods.Deserialize<RGBColour[]>(stream);
    }
    /// <inheritdoc/>
    public override void Write(Stream stream)
    {
        // MaximumNumberOfPixels is not checked here, so the array is sent as it is.
        ProtocolTypeSerializationStreamExtensionMethods.Serialize(stream, X);
        ProtocolTypeSerializationStreamExtensionMethods.Serialize(stream, Y);
        ProtocolTypeSerializationStreamExtensionMethods.Serialize(stream, Pixels);
    }
}
