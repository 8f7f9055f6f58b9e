// Stand-in for the ZXing.Net.Maui package, which the registry here does not serve: only the members DrariNo uses.
namespace ZXing.Net.Maui;

/// <summary>Kinds of barcode. A set of them (as in BarcodeReaderOptions.Formats) is or-ed together.</summary>
[Flags]
public enum BarcodeFormat
{
    None = 0,
    Aztec = 1 << 0,
    Codabar = 1 << 1,
    Code39 = 1 << 2,
    Code93 = 1 << 3,
    Code128 = 1 << 4,
    DataMatrix = 1 << 5,
    Ean8 = 1 << 6,
    Ean13 = 1 << 7,
    Itf = 1 << 8,
    MaxiCode = 1 << 9,
    Pdf417 = 1 << 10,
    QrCode = 1 << 11,
    Rss14 = 1 << 12,
    RssExpanded = 1 << 13,
    UpcA = 1 << 14,
    UpcE = 1 << 15,
    UpcEanExtension = 1 << 16,
    Msi = 1 << 17,
    Plessey = 1 << 18,
    Imb = 1 << 19,
    PharmaCode = 1 << 20
}

/// <summary>Common sets of formats.</summary>
public static class BarcodeFormats
{
    public const BarcodeFormat OneDimensional =
        BarcodeFormat.Codabar | BarcodeFormat.Code39 | BarcodeFormat.Code93 | BarcodeFormat.Code128
        | BarcodeFormat.Ean8 | BarcodeFormat.Ean13 | BarcodeFormat.Itf | BarcodeFormat.Rss14
        | BarcodeFormat.RssExpanded | BarcodeFormat.UpcA | BarcodeFormat.UpcE | BarcodeFormat.UpcEanExtension
        | BarcodeFormat.Msi | BarcodeFormat.Plessey | BarcodeFormat.Imb | BarcodeFormat.PharmaCode;

    public const BarcodeFormat TwoDimensional =
        BarcodeFormat.Aztec | BarcodeFormat.DataMatrix | BarcodeFormat.MaxiCode | BarcodeFormat.Pdf417
        | BarcodeFormat.QrCode;

    public const BarcodeFormat All = OneDimensional | TwoDimensional;
}
