// Stand-in for the Maui.GoogleMaps package, which the registry here does not serve: only the members DrariNo uses.
namespace Maui.GoogleMaps;

/// <summary>The part of the map shown: a centre and how many degrees it spans each way.</summary>
public sealed class MapSpan
{
    // One degree of latitude is about 111.32 km anywhere on the earth.
    const double KilometersPerDegree = 111.32;

    public MapSpan(Position center, double latitudeDegrees, double longitudeDegrees)
    {
        Center = center;
        LatitudeDegrees = Math.Min(Math.Abs(latitudeDegrees), 180);
        LongitudeDegrees = Math.Min(Math.Abs(longitudeDegrees), 360);
    }

    public Position Center { get; }

    public double LatitudeDegrees { get; }

    public double LongitudeDegrees { get; }

    /// <summary>Half the smaller side of the span.</summary>
    public Distance Radius
    {
        get
        {
            double latKm = LatitudeDegrees * KilometersPerDegree;
            double lonKm = LongitudeDegrees * KilometersPerDegree * Math.Cos(Center.Latitude * Math.PI / 180);
            return Distance.FromKilometers(Math.Min(latKm, lonKm) / 2);
        }
    }

    /// <summary>The span whose smaller side is twice radius, centred on center.</summary>
    public static MapSpan FromCenterAndRadius(Position center, Distance radius)
    {
        double latitudeDegrees = 2 * radius.Kilometers / KilometersPerDegree;
        double cos = Math.Cos(center.Latitude * Math.PI / 180);
        double longitudeDegrees = cos > 1e-9 ? latitudeDegrees / cos : 360;
        return new MapSpan(center, latitudeDegrees, longitudeDegrees);
    }

    /// <summary>Whether position lies inside this span.</summary>
    public bool Contains(Position position) =>
        Math.Abs(position.Latitude - Center.Latitude) <= LatitudeDegrees / 2
        && Math.Abs(NormalizeLongitude(position.Longitude - Center.Longitude)) <= LongitudeDegrees / 2;

    static double NormalizeLongitude(double degrees)
    {
        degrees %= 360;
        return degrees > 180 ? degrees - 360 : degrees < -180 ? degrees + 360 : degrees;
    }
}
