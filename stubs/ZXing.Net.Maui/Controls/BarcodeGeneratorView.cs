// Stand-in for the ZXing.Net.Maui.Controls package, which the registry here does not serve: only the members DrariNo uses.
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace ZXing.Net.Maui.Controls;

/// <summary>
/// Shows Value as a barcode of Format: ZXing.Net writes the code and the view paints its dark
/// modules in ForegroundColor over BackgroundColor.
/// </summary>
public class BarcodeGeneratorView : GraphicsView
{
    public static readonly BindableProperty ValueProperty =
        BindableProperty.Create(nameof(Value), typeof(string), typeof(BarcodeGeneratorView),
            propertyChanged: (bindable, _, _) => ((BarcodeGeneratorView)bindable).Invalidate());

    public static readonly BindableProperty FormatProperty =
        BindableProperty.Create(nameof(Format), typeof(BarcodeFormat), typeof(BarcodeGeneratorView), BarcodeFormat.QrCode,
            propertyChanged: (bindable, _, _) => ((BarcodeGeneratorView)bindable).Invalidate());

    public static readonly BindableProperty ForegroundColorProperty =
        BindableProperty.Create(nameof(ForegroundColor), typeof(Color), typeof(BarcodeGeneratorView), Colors.Black,
            propertyChanged: (bindable, _, _) => ((BarcodeGeneratorView)bindable).Invalidate());

    public BarcodeGeneratorView()
    {
        Drawable = new BarcodeDrawable(this);
    }

    public string? Value
    {
        get => (string?)GetValue(ValueProperty);
        set => SetValue(ValueProperty, value);
    }

    public BarcodeFormat Format
    {
        get => (BarcodeFormat)GetValue(FormatProperty);
        set => SetValue(FormatProperty, value);
    }

    public Color ForegroundColor
    {
        get => (Color)GetValue(ForegroundColorProperty);
        set => SetValue(ForegroundColorProperty, value);
    }

    sealed class BarcodeDrawable(BarcodeGeneratorView view) : IDrawable
    {
        public void Draw(ICanvas canvas, RectF dirtyRect)
        {
            canvas.FillColor = view.BackgroundColor ?? Colors.White;
            canvas.FillRectangle(dirtyRect);

            if (string.IsNullOrEmpty(view.Value))
            {
                return;
            }

            bool[,] modules;
            try
            {
                modules = BarcodeCodec.Encode(view.Value, view.Format);
            }
            catch (ArgumentException)
            {
                // A value the format cannot hold (letters in an EAN, say) shows no code.
                return;
            }

            int columns = modules.GetLength(0);
            int rows = modules.GetLength(1);
            float cellWidth = dirtyRect.Width / columns;
            float cellHeight = dirtyRect.Height / rows;
            canvas.FillColor = view.ForegroundColor;
            for (int x = 0; x < columns; x++)
            {
                for (int y = 0; y < rows; y++)
                {
                    if (modules[x, y])
                    {
                        canvas.FillRectangle(dirtyRect.X + x * cellWidth, dirtyRect.Y + y * cellHeight, cellWidth, cellHeight);
                    }
                }
            }
        }
    }
}
