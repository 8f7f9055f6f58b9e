namespace DrariNo.Controls.ListItems;

/// <summary>
/// A product tile of the product detail page's cross-sell strip; its binding context is a
/// ProductDisplay: image, name with size, and the sale or regular price.
/// </summary>
public class SquareProductItem : ContentView
{
    public SquareProductItem()
    {
        var image = new Image { WidthRequest = 120, HeightRequest = 120, Aspect = Aspect.AspectFit };
        image.SetBinding(Image.SourceProperty, "FrontThumbImage");
        var name = new Label { LineBreakMode = LineBreakMode.WordWrap, MaxLines = 2 };
        name.SetBinding(Label.TextProperty, "ProductNameWithSizeDesc");
        var promo = new Label { FontAttributes = FontAttributes.Bold };
        promo.SetBinding(Label.TextProperty, new Binding("PromoPrice", stringFormat: "{0:C}"));
        promo.SetBinding(IsVisibleProperty, "IsSalePriceVisible");
        var regular = new Label { FontAttributes = FontAttributes.Bold };
        regular.SetBinding(Label.TextProperty, new Binding("RegularPrice", stringFormat: "{0:C}"));
        regular.SetBinding(IsVisibleProperty, "IsFullPriceVisible");

        Content = new VerticalStackLayout { WidthRequest = 140, Spacing = 4, Padding = new Thickness(8), Children = { image, name, promo, regular } };
    }
}
