// Stand-in for the ZXing.Net.Maui package, which the registry here does not serve: only the members DrariNo uses.
namespace ZXing.Net.Maui;

/// <summary>One code read from a frame: its text, its format and its raw bytes where the format has them.</summary>
public record BarcodeResult(string Value, BarcodeFormat Format, byte[]? Raw);

public class BarcodeDetectionEventArgs(BarcodeResult[] results) : EventArgs
{
    public BarcodeResult[] Results { get; } = results;
}
