// Stand-in for the ZXing.Net.Maui.Controls package, which the registry here does not serve: only the members DrariNo uses.
using Microsoft.Maui.Controls;

namespace ZXing.Net.Maui.Controls;

/// <summary>
/// The camera view that reads codes. Each camera frame goes to ProcessFrame; while IsDetecting is
/// on, the codes ZXing.Net finds in it are raised through BarcodesDetected. There is no camera
/// here, so a host hands frames in itself, or holds a code up with ShowBarcode.
/// </summary>
public class CameraBarcodeReaderView : View
{
    public static readonly BindableProperty OptionsProperty =
        BindableProperty.Create(nameof(Options), typeof(BarcodeReaderOptions), typeof(CameraBarcodeReaderView),
            defaultValueCreator: _ => new BarcodeReaderOptions());

    public static readonly BindableProperty IsDetectingProperty =
        BindableProperty.Create(nameof(IsDetecting), typeof(bool), typeof(CameraBarcodeReaderView), true);

    public event EventHandler<BarcodeDetectionEventArgs>? BarcodesDetected;

    public BarcodeReaderOptions Options
    {
        get => (BarcodeReaderOptions)GetValue(OptionsProperty);
        set => SetValue(OptionsProperty, value);
    }

    public bool IsDetecting
    {
        get => (bool)GetValue(IsDetectingProperty);
        set => SetValue(IsDetectingProperty, value);
    }

    /// <summary>
    /// Reads one camera frame (8-bit grey, one byte a pixel). Nothing is read while IsDetecting is
    /// off. Returns the codes found, after raising BarcodesDetected for them.
    /// </summary>
    public BarcodeResult[] ProcessFrame(byte[] luminance, int width, int height)
    {
        if (!IsDetecting)
        {
            return [];
        }

        var results = BarcodeCodec.Decode(luminance, width, height, Options);
        if (results.Length > 0)
        {
            BarcodesDetected?.Invoke(this, new BarcodeDetectionEventArgs(results));
        }
        return results;
    }

    /// <summary>
    /// Holds a code up to the camera: value is drawn as format and the picture read as a frame.
    /// </summary>
    public BarcodeResult[] ShowBarcode(string value, BarcodeFormat format)
    {
        bool twoDimensional = (BarcodeFormats.TwoDimensional & format) != 0;
        int width = 400;
        int height = twoDimensional ? 400 : 150;
        return ProcessFrame(BarcodeCodec.Render(value, format, width, height), width, height);
    }
}
