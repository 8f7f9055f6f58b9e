// Stand-in for the Maui.GoogleMaps package, which the registry here does not serve: only the members DrariNo uses.
namespace Maui.GoogleMaps;

/// <summary>A length on the ground, kept in meters.</summary>
public readonly struct Distance : IEquatable<Distance>
{
    const double MetersPerMile = 1609.344;
    const double MetersPerKilometer = 1000;

    public Distance(double meters) => Meters = meters;

    public double Meters { get; }

    public double Miles => Meters / MetersPerMile;

    public double Kilometers => Meters / MetersPerKilometer;

    public static Distance FromMeters(double meters) => new(meters);

    public static Distance FromMiles(double miles) => new(miles * MetersPerMile);

    public static Distance FromKilometers(double kilometers) => new(kilometers * MetersPerKilometer);

    public bool Equals(Distance other) => Meters.Equals(other.Meters);

    public override bool Equals(object? obj) => obj is Distance other && Equals(other);

    public override int GetHashCode() => Meters.GetHashCode();

    public override string ToString() => $"{Meters} m";
}
