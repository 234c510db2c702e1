namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.GpsInfo;

using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.ExtensionMethods;
using Melnolin.DoseVision2.Devices.Protocol.TypeSerializers;
using System.IO;

/// <summary>
/// Response for the GpsInfo command
/// </summary>
public sealed record GpsInfoResponse : Message
{
    private byte gpsState;

    /// <summary>
    /// The state of the GPS
    /// </summary>
    public byte GpsState
    {
        get => gpsState;
        set => gpsState = value;
    }

    /// <summary>
    /// One degree is 3,600,000 milliarcseconds, so 51.5 degrees is 185,400,000 and even 180 degrees
    /// (648,000,000) fits in an int.
    /// </summary>
    private int latitude_mArcSec;

    /// <summary>
    /// The latitude reading in Arc milli seconds
    /// </summary>
    public int Latitude_mArcSec
    {
        get => latitude_mArcSec;
        set => latitude_mArcSec = value;
    }


    private int longitude_mArcSec;

    /// <summary>
    /// The longitude reading in Arc milli seconds
    /// </summary>
    public int Longitude_mArcSec
    {
        get => longitude_mArcSec;
        set => longitude_mArcSec = value;
    }

    private byte satellites;
    /// <summary>
    /// The number of connected GPS Satellites.
    /// </summary>
    public byte Satellites
    {
        get => satellites;
        set => satellites = value;
    }

    /// <inheritdoc/>
    public override void Read(Stream stream)
    {
        // Fields are read in the fixed order state, latitude, longitude, satellites; Write uses
        // the same order, so a change to one needs the same change to the other.
        GpsState = stream.ReadUInt8();
        Latitude_mArcSec = ProtocolTypeSerialization.Deserialize<int>(stream);
        Longitude_mArcSec = ProtocolTypeSerialization.Deserialize<int>(stream);
        Satellites = stream.ReadUInt8();
    }

    /// <inheritdoc/>
    public override void Write(Stream stream)
    {
        stream.WriteUInt8(GpsState);
        ProtocolTypeSerialization.Serialize(Latitude_mArcSec, stream);
        ProtocolTypeSerialization.Serialize(Longitude_mArcSec, stream);
        stream.WriteUInt8(Satellites);
    }
}
