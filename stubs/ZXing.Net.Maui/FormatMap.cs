// Stand-in for the ZXing.Net.Maui package, which the registry here does not serve: only the members DrariNo uses.
using ZxingFormat = ZXing.BarcodeFormat;

namespace ZXing.Net.Maui;

/// <summary>Translates between these formats and the ZXing.Net library's own.</summary>
static class FormatMap
{
    static readonly (BarcodeFormat Ours, ZxingFormat Theirs)[] _pairs =
    [
        (BarcodeFormat.Aztec, ZxingFormat.AZTEC),
        (BarcodeFormat.Codabar, ZxingFormat.CODABAR),
        (BarcodeFormat.Code39, ZxingFormat.CODE_39),
        (BarcodeFormat.Code93, ZxingFormat.CODE_93),
        (BarcodeFormat.Code128, ZxingFormat.CODE_128),
        (BarcodeFormat.DataMatrix, ZxingFormat.DATA_MATRIX),
        (BarcodeFormat.Ean8, ZxingFormat.EAN_8),
        (BarcodeFormat.Ean13, ZxingFormat.EAN_13),
        (BarcodeFormat.Itf, ZxingFormat.ITF),
        (BarcodeFormat.MaxiCode, ZxingFormat.MAXICODE),
        (BarcodeFormat.Pdf417, ZxingFormat.PDF_417),
        (BarcodeFormat.QrCode, ZxingFormat.QR_CODE),
        (BarcodeFormat.Rss14, ZxingFormat.RSS_14),
        (BarcodeFormat.RssExpanded, ZxingFormat.RSS_EXPANDED),
        (BarcodeFormat.UpcA, ZxingFormat.UPC_A),
        (BarcodeFormat.UpcE, ZxingFormat.UPC_E),
        (BarcodeFormat.UpcEanExtension, ZxingFormat.UPC_EAN_EXTENSION),
        (BarcodeFormat.Msi, ZxingFormat.MSI),
        (BarcodeFormat.Plessey, ZxingFormat.PLESSEY),
        (BarcodeFormat.Imb, ZxingFormat.IMB),
        (BarcodeFormat.PharmaCode, ZxingFormat.PHARMA_CODE),
    ];

    public static ZxingFormat ToZxing(BarcodeFormat format) =>
        _pairs.First(pair => pair.Ours == format).Theirs;

    public static BarcodeFormat FromZxing(ZxingFormat format) =>
        _pairs.FirstOrDefault(pair => pair.Theirs == format).Ours;

    /// <summary>Each single format that the set holds.</summary>
    public static List<ZxingFormat> ToZxingList(BarcodeFormat formats) =>
        _pairs.Where(pair => formats.HasFlag(pair.Ours)).Select(pair => pair.Theirs).ToList();
}
