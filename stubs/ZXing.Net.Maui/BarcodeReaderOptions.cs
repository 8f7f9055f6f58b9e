// Stand-in for the ZXing.Net.Maui package, which the registry here does not serve: only the members DrariNo uses.
namespace ZXing.Net.Maui;

/// <summary>What the camera reader looks for.</summary>
public record BarcodeReaderOptions
{
    /// <summary>The formats to find; every format by default.</summary>
    public BarcodeFormat Formats { get; init; } = BarcodeFormats.All;

    /// <summary>Also try the picture turned a quarter, for codes held sideways.</summary>
    public bool AutoRotate { get; init; }

    /// <summary>Report every code in a frame; otherwise only the first one found.</summary>
    public bool Multiple { get; init; }
}
