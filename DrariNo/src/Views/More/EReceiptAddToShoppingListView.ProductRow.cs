/*
 * Builds, entirely in code, the visual tree for one product row: a two-row grid whose first row
 * holds an image column with a coupon-flag overlay, a details column with prices, offer, favorite
 * mark, name and deal date, and a selection checkbox, and whose second row holds a thin separator.
 * Most bindings resolve against the row's own item, a ProductDisplay. A few reach the enclosing
 * ContentPage's BindingContext through a relative source. The checkbox command comes from
 * staProductList's BindingContext. Styles, colors and the title-case converter are fetched through
 * FindTemplateResource, which looks in this view's resources before the application's.
 */
using CommunityToolkit.Maui.Behaviors;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using DrariNo.Controls.More;
using DrariNo.ViewModels.Lists.Support;

namespace DrariNo.Views.More;

public partial class EReceiptAddToShoppingListView
{
    /// <summary>
    /// Every call creates a new, independent set of controls and returns the root Grid, so no
    /// control is shared between rows; binding paths are resolved later, once a BindingContext is
    /// assigned.
    /// </summary>
    private object LoadDataTemplate()
    {
        // Bindings that use this source skip the row item and read the nearest ContentPage
        // ancestor's BindingContext, as with HideImages and LightGrayColor below; they can only
        // resolve once the row sits inside that page's visual tree.
        var pageSource = new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(ContentPage));

        // Row 0 holds the product content and row 1 the separator; both rows size to their
        // content, and 24 units of horizontal padding inset the whole row.
        var root = new Grid
        {
            RowDefinitions = { new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Auto) },
            Padding = new Thickness(24, 0)
        };

        // Three columns: image (auto), details (star, takes the remaining width) and checkbox
        // (auto).
        var contentGrid = new Grid
        {
            ColumnDefinitions = { new ColumnDefinition(GridLength.Auto), new ColumnDefinition(GridLength.Star), new ColumnDefinition(GridLength.Auto) },
            Margin = new Thickness(0, 16)
        };
        Grid.SetRow(contentGrid, 0);

        // Product image with coupon flag overlay
        var imageGrid = new Grid
        {
            VerticalOptions = LayoutOptions.CenterAndExpand,
            RowDefinitions = { new RowDefinition(GridLength.Auto) },
            RowSpacing = 0
        };
        // IsVisible takes the page's HideImages value directly, with no converter, so the image
        // column shows exactly when that value is true.
        imageGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("BindingContext.HideImages", source: pageSource));
        Grid.SetRow(imageGrid, 0);
        Grid.SetColumn(imageGrid, 0);

        var productImage = new Image
        {
            StyleId = "imgProductImage",
            AutomationId = "imgProductImage",
            WidthRequest = 64,
            HeightRequest = 64
        };
        // FallbackValue is used only when the binding cannot produce a value, such as an
        // unresolved path; a null FrontThumbImage is passed through, since no TargetNullValue is
        // set.
        productImage.SetBinding(Image.SourceProperty, new Binding(nameof(ProductDisplay.FrontThumbImage)) { FallbackValue = "product.png" });
        Grid.SetRow(productImage, 0);
        imageGrid.Children.Add(productImage);

        // The flag shares row 0 of imageGrid with the product image, and because it is added later
        // it draws on top; EndAndExpand pins it to the bottom edge of the thumbnail.
        var couponBannerImage = new Image
        {
            StyleId = "imgCouponBanner",
            AutomationId = "imgCouponBanner",
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.EndAndExpand,
            WidthRequest = 76,
            HeightRequest = 20,
            Margin = new Thickness(0)
        };
        couponBannerImage.SetBinding(Image.SourceProperty, new Binding(nameof(ProductDisplay.CouponBannerImage)));
        couponBannerImage.SetBinding(VisualElement.IsVisibleProperty, new Binding(nameof(ProductDisplay.IsCouponAvailable)));
        Grid.SetRow(couponBannerImage, 0);
        // When CouponBannerImage equals "blackcouponflag" the flag widens from 76 to 84; the value
        // is written as a double to match WidthRequest's type, and the width reverts when the
        // condition stops holding.
        var blackFlagImageTrigger = new DataTrigger(typeof(Image))
        {
            Binding = new Binding("CouponBannerImage"),
            Value = "blackcouponflag"
        };
        blackFlagImageTrigger.Setters.Add(new Setter { Property = VisualElement.WidthRequestProperty, Value = 84.0 });
        couponBannerImage.Triggers.Add(blackFlagImageTrigger);
        imageGrid.Children.Add(couponBannerImage);

        // Added last to the same cell, this stack lays the banner label and text over the flag
        // image.
        var couponBannerStack = new StackLayout
        {
            HorizontalOptions = LayoutOptions.CenterAndExpand,
            VerticalOptions = LayoutOptions.EndAndExpand,
            Margin = new Thickness(0)
        };
        Grid.SetRow(couponBannerStack, 0);

        // The "+" starts hidden and appears only while CouponBannerImage equals "redcouponflag";
        // the -28 right margin lets it extend past its own bounds toward the banner text.
        var couponBannerLabel = new Label
        {
            StyleId = "lblCouponBannerLabel",
            AutomationId = "lblCouponBannerLabel",
            Text = "+",
            IsVisible = false,
            Style = (Style)FindTemplateResource("WhiteSemiBoldText"),
            HorizontalTextAlignment = TextAlignment.Center,
            VerticalTextAlignment = TextAlignment.Center,
            MaxLines = 1,
            Margin = new Thickness(0, 0, -28, 2)
        };
        Grid.SetColumn(couponBannerLabel, 0);
        var redFlagTrigger = new DataTrigger(typeof(Label))
        {
            Binding = new Binding("CouponBannerImage"),
            Value = "redcouponflag"
        };
        redFlagTrigger.Setters.Add(new Setter { Property = VisualElement.IsVisibleProperty, Value = true });
        couponBannerLabel.Triggers.Add(redFlagTrigger);
        couponBannerStack.Children.Add(couponBannerLabel);

        // Coupon text is held to one line in a 64-wide box and cut with an ellipsis; it shares
        // IsCouponAvailable with the flag image so both appear together.
        var couponBannerText = new Label
        {
            StyleId = "lblCouponBanner",
            AutomationId = "lblCouponBanner",
            Style = (Style)FindTemplateResource("WhiteSemiBoldText"),
            VerticalTextAlignment = TextAlignment.Center,
            LineBreakMode = LineBreakMode.TailTruncation,
            MaxLines = 1,
            WidthRequest = 64,
            HeightRequest = 20,
            Margin = new Thickness(10, 2, 0, 0)
        };
        couponBannerText.SetBinding(Label.TextProperty, new Binding(nameof(ProductDisplay.CouponBannerText)));
        couponBannerText.SetBinding(VisualElement.IsVisibleProperty, new Binding(nameof(ProductDisplay.IsCouponAvailable)));
        Grid.SetColumn(couponBannerText, 1);
        // For the black flag the text widens to 80 and shifts up and left, matching the flag's
        // wider 84 width.
        var blackFlagLabelTrigger = new DataTrigger(typeof(Label))
        {
            Binding = new Binding("CouponBannerImage"),
            Value = "blackcouponflag"
        };
        blackFlagLabelTrigger.Setters.Add(new Setter { Property = VisualElement.WidthRequestProperty, Value = 80.0 });
        blackFlagLabelTrigger.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(-2, -3, 0, 0) });
        couponBannerText.Triggers.Add(blackFlagLabelTrigger);
        couponBannerStack.Children.Add(couponBannerText);

        imageGrid.Children.Add(couponBannerStack);
        contentGrid.Children.Add(imageGrid);

        // Prices, offer, name and deal details
        var detailsStack = new VerticalStackLayout
        {
            VerticalOptions = LayoutOptions.Center,
            Margin = new Thickness(8, 1)
        };
        Grid.SetRow(detailsStack, 0);
        Grid.SetColumn(detailsStack, 1);
        // Spanning columns 1 and 2 lets the details use width under the checkbox column as well;
        // the checkbox sits at the right end of column 2 over that area.
        Grid.SetColumnSpan(detailsStack, 2);

        // Which prices show is decided entirely by the item's visibility flags; this method never
        // compares prices itself.
        var priceStack = new HorizontalStackLayout();

        var promoPrice = new CustomPriceLabel
        {
            StyleId = "cusPromoPrice",
            AutomationId = "cusPromoPrice",
            Style = (Style)FindTemplateResource("BlackBoldText"),
            LineBreakMode = LineBreakMode.TailTruncation,
            TextDecorations = TextDecorations.None,
            Margin = new Thickness(0, 0, 8, 0)
        };
        // If PromoPrice is numeric, F2 gives exactly two decimals with no space, so 3.5 shows as
        // "$3.50"; the raw value is also passed to the label's Price property.
        promoPrice.SetBinding(Label.TextProperty, new Binding(nameof(ProductDisplay.PromoPrice), stringFormat: "${0:F2}"));
        promoPrice.SetBinding(VisualElement.IsVisibleProperty, new Binding(nameof(ProductDisplay.IsSalePriceVisible)));
        promoPrice.SetBinding(CustomPriceLabel.PriceProperty, new Binding(nameof(ProductDisplay.PromoPrice)));
        priceStack.Children.Add(promoPrice);

        var regularPrice = new CustomPriceLabel
        {
            StyleId = "cusRegularPrice",
            AutomationId = "cusRegularPrice",
            Style = (Style)FindTemplateResource("BlackBoldText"),
            LineBreakMode = LineBreakMode.TailTruncation,
            TextDecorations = TextDecorations.None
        };
        // Unlike the promo price, this format has a space and no fixed decimals, so 3.5 shows as
        // "$ 3.5".
        regularPrice.SetBinding(Label.TextProperty, new Binding(nameof(ProductDisplay.RegularPrice), stringFormat: "$ {0}"));
        regularPrice.SetBinding(VisualElement.IsVisibleProperty, new Binding(nameof(ProductDisplay.IsFullPriceVisible)));
        // The label also receives the sale flag, in addition to its own visibility flag and the
        // raw price.
        regularPrice.SetBinding(CustomPriceLabel.IsSalePriceVisibleProperty, new Binding(nameof(ProductDisplay.IsSalePriceVisible)));
        regularPrice.SetBinding(CustomPriceLabel.PriceProperty, new Binding(nameof(ProductDisplay.RegularPrice)));
        priceStack.Children.Add(regularPrice);

        // Same text and price as regularPrice, but struck through and styled differently; which of
        // the two shows depends on IsFullPriceVisible versus IsCompletePriceVisible.
        var completePrice = new CustomPriceLabel
        {
            StyleId = "cusCompletePrice",
            AutomationId = "cusCompletePrice",
            Style = (Style)FindTemplateResource("PrimaryDarkSemiBold"),
            LineBreakMode = LineBreakMode.TailTruncation,
            TextDecorations = TextDecorations.Strikethrough,
            Margin = new Thickness(0, 0, 8, 0)
        };
        completePrice.SetBinding(Label.TextProperty, new Binding(nameof(ProductDisplay.RegularPrice), stringFormat: "$ {0}"));
        completePrice.SetBinding(VisualElement.IsVisibleProperty, new Binding(nameof(ProductDisplay.IsCompletePriceVisible)));
        completePrice.SetBinding(CustomPriceLabel.PriceProperty, new Binding(nameof(ProductDisplay.RegularPrice)));
        priceStack.Children.Add(completePrice);

        var offerIcon = new Image
        {
            StyleId = "imgIconFill",
            AutomationId = "imgIconFill",
            Source = ImageSource.FromFile("icon_fill.png"),
            WidthRequest = 16,
            HeightRequest = 16,
            Margin = new Thickness(0, 0, 6, 0)
        };
        // Icon and offer text are bound to the same flag so they always appear or hide as a pair.
        offerIcon.SetBinding(VisualElement.IsVisibleProperty, new Binding(nameof(ProductDisplay.IsOfferTextVisible)));
        priceStack.Children.Add(offerIcon);

        var offerText = new Label
        {
            StyleId = "lblOfferText",
            AutomationId = "lblOfferText",
            LineBreakMode = LineBreakMode.TailTruncation,
            MaxLines = 1,
            TextColor = (Color)FindTemplateResource("SaleTextColor")
        };
        offerText.SetBinding(Label.TextProperty, new Binding(nameof(ProductDisplay.OfferText)));
        offerText.SetBinding(VisualElement.IsVisibleProperty, new Binding(nameof(ProductDisplay.IsOfferTextVisible)));
        priceStack.Children.Add(offerText);

        detailsStack.Children.Add(priceStack);

        // The heart starts hidden with zero margin; the trigger below is the only thing that shows
        // it.
        var favoriteImage = new Image
        {
            StyleId = "imgFilledHeart",
            AutomationId = "imgFilledHeart",
            Source = ImageSource.FromFile("icon_heart_fill.png"),
            IsVisible = false,
            WidthRequest = 16,
            HeightRequest = 16,
            Margin = new Thickness(0)
        };
        // While IsFavorite matches the condition, the setters show the heart and give it a 6-unit
        // top margin; when the condition stops matching they revert, hiding the heart again.
        var favoriteTrigger = new MultiTrigger(typeof(Image));
        favoriteTrigger.Conditions.Add(new BindingCondition { Binding = new Binding("IsFavorite"), Value = "true" });
        favoriteTrigger.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(0, 6, 4, 0) });
        favoriteTrigger.Setters.Add(new Setter { Property = VisualElement.IsVisibleProperty, Value = true });
        favoriteImage.Triggers.Add(favoriteTrigger);
        detailsStack.Children.Add(favoriteImage);

        var productName = new Label
        {
            StyleId = "lblProductNameWithSizeDesc",
            AutomationId = "lblProductNameWithSizeDesc",
            LineBreakMode = LineBreakMode.WordWrap,
            MaxLines = 3,
            MinimumHeightRequest = 50,
            Margin = new Thickness(0, 4, 15, 0)
        };
        // The converter comes from resources; if the key is missing, FindTemplateResource returns
        // null, no converter is applied, and the name shows as bound.
        productName.SetBinding(Label.TextProperty, new Binding(nameof(ProductDisplay.ProductNameWithSizeDesc))
        {
            Converter = (IValueConverter)FindTemplateResource("stringToTitleCaseConverter")
        });
        detailsStack.Children.Add(productName);

        var dealValidThru = new Label
        {
            StyleId = "lblDealValidThru",
            AutomationId = "lblDealValidThru",
            IsVisible = false,
            LineBreakMode = LineBreakMode.TailTruncation,
            Margin = new Thickness(0, 3, 0, 0)
        };
        dealValidThru.SetBinding(Label.TextProperty, new Binding(nameof(ProductDisplay.DealValidThru)));
        // Both conditions must match at once: a deal with no valid-through value, or the reverse,
        // leaves the date label hidden.
        var dealTrigger = new MultiTrigger(typeof(Label));
        dealTrigger.Conditions.Add(new BindingCondition { Binding = new Binding("IsDealAvailable"), Value = "true" });
        dealTrigger.Conditions.Add(new BindingCondition { Binding = new Binding("IsValidThruAvailable"), Value = "true" });
        dealTrigger.Setters.Add(new Setter { Property = VisualElement.IsVisibleProperty, Value = true });
        dealValidThru.Triggers.Add(dealTrigger);
        detailsStack.Children.Add(dealValidThru);

        contentGrid.Children.Add(detailsStack);

        // Selection checkbox
        var categoryCheckBox = new CheckBox
        {
            StyleId = "chkCategory",
            AutomationId = "chkCategory",
            HorizontalOptions = LayoutOptions.End,
            VerticalOptions = LayoutOptions.Center,
            MinimumWidthRequest = 24,
            MinimumHeightRequest = 24,
            Margin = new Thickness(0)
        };
        // The checkbox state mirrors the row item's IsCheckBoxSelected.
        categoryCheckBox.SetBinding(CheckBox.IsCheckedProperty, new Binding(nameof(ProductDisplay.IsCheckBoxSelected)));
        Grid.SetColumn(categoryCheckBox, 2);

        // CheckedChanged is raised whenever IsChecked changes, including when the binding above
        // sets it, so the command can run for changes that did not come from a tap.
        var checkedChangedBehavior = new EventToCommandBehavior { EventName = "CheckedChanged" };
        // The command is taken from staProductList's BindingContext rather than the row item,
        // because the row item is the product, not the list's view model.
        checkedChangedBehavior.SetBinding(EventToCommandBehavior.CommandProperty,
            new Binding("BindingContext.UpdateThisItemCommand", source: staProductList));
        // Binding "." passes the row's whole item as the command parameter, so the command knows
        // which product was toggled.
        checkedChangedBehavior.SetBinding(EventToCommandBehavior.CommandParameterProperty, new Binding("."));
        categoryCheckBox.Behaviors.Add(checkedChangedBehavior);
        contentGrid.Children.Add(categoryCheckBox);

        root.Children.Add(contentGrid);

        var separator = new BoxView
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            HeightRequest = 1
        };
        // The separator color comes from the page's BindingContext, not from a resource, so it
        // changes only if that property raises a change notification.
        separator.SetBinding(VisualElement.BackgroundColorProperty, new Binding("BindingContext.LightGrayColor", source: pageSource));
        Grid.SetRow(separator, 1);
        root.Children.Add(separator);

        return root;
    }

    /// <summary>
    /// Looks first in this view's own Resources, then in application-wide resources, and returns
    /// null if neither has the key; resources on intermediate parents such as the page are not
    /// searched. Callers cast the result to Style, Color or IValueConverter, all reference types,
    /// so a missing key yields a null property value rather than a cast exception.
    /// </summary>
    private object FindTemplateResource(string key)
    {
        if (Resources != null && Resources.TryGetValue(key, out var value))
            return value;

        if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
            return value;

        return null;
    }
}
