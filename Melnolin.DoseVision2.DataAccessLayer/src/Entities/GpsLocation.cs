/*
 * Latitude and longitude pair, settable only during object initialisation.
 */
namespace Melnolin.DoseVision2.DataAccessLayer.Entities;

public sealed class GpsLocation
{
    public double Latitude { get; init; }

    public double Longitude { get; init; }
}
