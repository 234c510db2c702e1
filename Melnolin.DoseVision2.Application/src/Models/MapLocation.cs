/*
 * Immutable latitude/longitude pair with a range check and value equality, so it can serve as a
 * dictionary or set key.
 */
using System;
using Melnolin.DoseVision2.Application.HelperMethods;

namespace Melnolin.DoseVision2.Application.Models;

public readonly struct MapLocation : IEquatable<MapLocation>
{
    public const double LATITUDE_MIN = -90d;

    public const double LATITUDE_MAX = 90d;

    public const double LONGITUDE_MIN = -180d;

    public const double LONGITUDE_MAX = 180d;

    public MapLocation(double latitude, double longitude)
    {
        Latitude = latitude;
        Longitude = longitude;
    }

    public double Latitude { get; }

    public double Longitude { get; }

    public void Deconstruct(out double latitude, out double longitude) => (latitude, longitude) = (this.Latitude, this.Longitude);

    /// <summary>
    /// Accepts latitude within -90..90 and longitude within -180..180, as bounded by the constants
    /// above and IsBetween.
    /// </summary>
    public bool IsValid() => Longitude.IsBetween(LONGITUDE_MIN, LONGITUDE_MAX) && Latitude.IsBetween(LATITUDE_MIN, LATITUDE_MAX);

    /// <summary>
    /// Uses double.Equals, so NaN coordinates compare equal to NaN, unlike the == operator.
    /// </summary>
    public bool Equals(MapLocation other) => Latitude.Equals(other.Latitude) && Longitude.Equals(other.Longitude);

    public override bool Equals(object? obj) => obj is MapLocation other && Equals(other);

    /// <summary>
    /// Hashes both coordinates, keeping hashes consistent with Equals.
    /// </summary>
    public override int GetHashCode() => HashCode.Combine(Latitude, Longitude);
}
