// Stand-in for the ZXing.Net.Maui.Controls package, which the registry here does not serve: only the members DrariNo uses.
using Microsoft.Maui.Hosting;

namespace ZXing.Net.Maui.Controls;

public static class AppHostBuilderExtensions
{
    /// <summary>
    /// Turns the barcode views on. They need no handlers of their own here (the generator is a
    /// GraphicsView, and the reader is fed frames by the host), so there is nothing to register.
    /// </summary>
    public static MauiAppBuilder UseBarcodeReader(this MauiAppBuilder builder) => builder;
}
