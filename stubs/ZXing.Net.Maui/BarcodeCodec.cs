// Stand-in for the ZXing.Net.Maui package, which the registry here does not serve: only the members DrariNo uses.
using ZXing.Common;

namespace ZXing.Net.Maui;

/// <summary>
/// The reading and drawing of codes, both handed to the ZXing.Net library. Pictures are 8-bit
/// grey, one byte a pixel, row after row (the Y plane of a camera frame is such a picture).
/// </summary>
public static class BarcodeCodec
{
    /// <summary>The codes found in a grey picture, following options.</summary>
    public static BarcodeResult[] Decode(byte[] luminance, int width, int height, BarcodeReaderOptions options)
    {
        ArgumentNullException.ThrowIfNull(luminance);
        ArgumentNullException.ThrowIfNull(options);

        var reader = new BarcodeReaderGeneric
        {
            AutoRotate = options.AutoRotate,
            Options = new DecodingOptions
            {
                PossibleFormats = FormatMap.ToZxingList(options.Formats),
                TryHarder = true
            }
        };
        var source = new RGBLuminanceSource(luminance, width, height, RGBLuminanceSource.BitmapFormat.Gray8);

        Result[]? found = options.Multiple
            ? reader.DecodeMultiple(source)
            : reader.Decode(source) is { } single ? [single] : null;

        return found is null
            ? []
            : found.Select(result => new BarcodeResult(result.Text, FormatMap.FromZxing(result.BarcodeFormat), result.RawBytes)).ToArray();
    }

    /// <summary>
    /// The modules of value written as format: true where the code is dark. A size of 0 gives the
    /// code at its smallest (one row for a one-dimensional code).
    /// </summary>
    public static bool[,] Encode(string value, BarcodeFormat format, int width = 0, int height = 0)
    {
        BitMatrix matrix = new MultiFormatWriter().encode(value, FormatMap.ToZxing(format), width, height);
        var modules = new bool[matrix.Width, matrix.Height];
        for (int x = 0; x < matrix.Width; x++)
        {
            for (int y = 0; y < matrix.Height; y++)
            {
                modules[x, y] = matrix[x, y];
            }
        }
        return modules;
    }

    /// <summary>
    /// A grey picture of value written as format, black on white, as a camera would see the code
    /// printed on paper.
    /// </summary>
    public static byte[] Render(string value, BarcodeFormat format, int width, int height)
    {
        bool[,] modules = Encode(value, format, width, height);
        int w = modules.GetLength(0);
        int h = modules.GetLength(1);
        var pixels = new byte[w * h];
        for (int y = 0; y < h; y++)
        {
            for (int x = 0; x < w; x++)
            {
                pixels[y * w + x] = modules[x, y] ? (byte)0 : (byte)255;
            }
        }
        return pixels;
    }
}
