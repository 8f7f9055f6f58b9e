/*
 * Builds the search box as a bordered grid holding a prompt label and a barcode icon, each with
 * its own tap recognizer. Each recognizer's command is bound to this control's property, so the
 * host sets SearchCommand and BarcodeCommand, and later changes to them are followed. Neither
 * recognizer sets a command parameter, so both commands run with a null parameter.
 */
using System.Windows.Input;
using DrariNo.Localization;

namespace DrariNo.Controls;

/// <summary>
/// The home page's search box: tapping the box runs SearchCommand (it opens the search page),
/// tapping the barcode icon runs BarcodeCommand (it opens the scanner).
/// </summary>
public class ProductSearch : ContentView
{
    public static readonly BindableProperty SearchCommandProperty =
        BindableProperty.Create(nameof(SearchCommand), typeof(ICommand), typeof(ProductSearch));

    public static readonly BindableProperty BarcodeCommandProperty =
        BindableProperty.Create(nameof(BarcodeCommand), typeof(ICommand), typeof(ProductSearch));

    public ProductSearch()
    {
        // The localized prompt is used as a format string, with the brand name passed as its first
        // argument.
        var searchText = new Label
        {
            Text = string.Format(AppResources.SearchForProducts, AppResources.Brand),
            VerticalTextAlignment = TextAlignment.Center,
            AutomationId = "lblSearchForProducts"
        };
        var searchTap = new TapGestureRecognizer();
        searchTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(nameof(SearchCommand), source: this));
        // Only the label carries the search recognizer, so a tap on the grid's padding around it
        // runs nothing.
        searchText.GestureRecognizers.Add(searchTap);

        var barcode = new Image { Source = "icon_barcode.png", WidthRequest = 24, HeightRequest = 24, AutomationId = "imgBarcode" };
        var barcodeTap = new TapGestureRecognizer();
        barcodeTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(nameof(BarcodeCommand), source: this));
        barcode.GestureRecognizers.Add(barcodeTap);

        // The star column lets the prompt take all the width the fixed 24-unit icon leaves over.
        var grid = new Grid { ColumnDefinitions = { new(GridLength.Star), new(GridLength.Auto) }, Padding = new Thickness(12, 8) };
        grid.Add(searchText, 0, 0);
        grid.Add(barcode, 1, 0);
        Content = new Border { Content = grid };
    }

    public ICommand SearchCommand
    {
        get => (ICommand)GetValue(SearchCommandProperty);
        set => SetValue(SearchCommandProperty, value);
    }

    public ICommand BarcodeCommand
    {
        get => (ICommand)GetValue(BarcodeCommandProperty);
        set => SetValue(BarcodeCommandProperty, value);
    }
}
