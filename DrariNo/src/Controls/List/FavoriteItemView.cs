/*
 * Builds a favourite row as a two-column grid: the product name fills the star column and a fixed
 * 24-unit heart sits in the auto column. Both tap recognizers take their command from this view's
 * own bindable properties and their parameter from the row's binding context. The parent list can
 * therefore bind the two commands once, while each row passes its own product.
 */
using System.Windows.Input;

namespace DrariNo.Controls.List;

/// <summary>
/// A favourited product row (binding context: a ProductDisplay): tapping the row runs
/// RequestSelectedItemCommand, tapping the heart runs RequestRemoveFromFavoritesCommand, each with
/// the product.
/// </summary>
public class FavoriteItemView : ContentView
{
    public static readonly BindableProperty RequestSelectedItemCommandProperty =
        BindableProperty.Create(nameof(RequestSelectedItemCommand), typeof(ICommand), typeof(FavoriteItemView));

    public static readonly BindableProperty RequestRemoveFromFavoritesCommandProperty =
        BindableProperty.Create(nameof(RequestRemoveFromFavoritesCommand), typeof(ICommand), typeof(FavoriteItemView));

    public FavoriteItemView()
    {
        var name = new Label { VerticalTextAlignment = TextAlignment.Center, LineBreakMode = LineBreakMode.WordWrap };
        name.SetBinding(Label.TextProperty, "ProductNameWithSizeDesc");
        var rowTap = new TapGestureRecognizer();
        rowTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(nameof(RequestSelectedItemCommand), source: this));
        // The path "." makes the parameter the binding context itself, the product, not one of its
        // properties.
        rowTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
        // The recognizer sits on the name label, not the whole grid, so taps on the row's padding
        // select nothing and taps on the heart only reach the heart's recognizer.
        name.GestureRecognizers.Add(rowTap);

        var heart = new Image { Source = "icon_heart_favorite.png", WidthRequest = 24, HeightRequest = 24 };
        var heartTap = new TapGestureRecognizer();
        heartTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(nameof(RequestRemoveFromFavoritesCommand), source: this));
        heartTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
        // The heart image is fixed, so every row shows as favourited; tapping it passes the same
        // product to the remove command.
        heart.GestureRecognizers.Add(heartTap);

        var grid = new Grid { ColumnDefinitions = { new(GridLength.Star), new(GridLength.Auto) }, Padding = new Thickness(16, 8) };
        grid.Add(name, 0, 0);
        grid.Add(heart, 1, 0);
        Content = grid;
    }

    public ICommand RequestSelectedItemCommand
    {
        get => (ICommand)GetValue(RequestSelectedItemCommandProperty);
        set => SetValue(RequestSelectedItemCommandProperty, value);
    }

    public ICommand RequestRemoveFromFavoritesCommand
    {
        get => (ICommand)GetValue(RequestRemoveFromFavoritesCommandProperty);
        set => SetValue(RequestRemoveFromFavoritesCommandProperty, value);
    }
}
