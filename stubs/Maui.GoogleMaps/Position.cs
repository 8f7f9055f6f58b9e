// Stand-in for the Maui.GoogleMaps package, which the registry here does not serve: only the members DrariNo uses.
namespace Maui.GoogleMaps;

/// <summary>A point on the earth, in degrees.</summary>
public readonly record struct Position(double Latitude, double Longitude);
