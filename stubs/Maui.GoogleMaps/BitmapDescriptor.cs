// Stand-in for the Maui.GoogleMaps package, which the registry here does not serve: only the members DrariNo uses.
namespace Maui.GoogleMaps;

/// <summary>
/// A pin's picture. A stream is kept as given and read only when the picture is drawn, so one
/// stream can serve many pins.
/// </summary>
public sealed class BitmapDescriptor
{
    internal BitmapDescriptor(string id, Stream? stream)
    {
        Id = id;
        Stream = stream;
    }

    public string Id { get; }

    public Stream? Stream { get; }
}

public static class BitmapDescriptorFactory
{
    /// <summary>A picture read from stream; id names it (the same id means the same picture).</summary>
    public static BitmapDescriptor FromStream(Stream stream, string id) => new(id, stream);
}
