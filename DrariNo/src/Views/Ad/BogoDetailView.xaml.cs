/*
 * Builds in code a modal detail page for a deal: an image carousel with indicator dots, product
 * name, sale text, promo and regular prices, offer text, the target shopping list, and quantity
 * and add controls. Every value and action is bound by path to the view model taken from the
 * container, with CurrentProductDisplay as the usual command parameter.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using DrariNo.Controls;
using DrariNo.Controls.View;
using DrariNo.Converters;
using DrariNo.Localization;

namespace DrariNo.Views.Ad;

public partial class BogoDetailView : ViewBase
{
    /// <summary>
    /// Fields are also registered in the name scope so lookups by name find them.
    /// </summary>
    private IndicatorView indicatorView;
    private Label lblProductName;
    private Label lblSaleStory;
    private Label lblDealValidity;
    private Label lblPromoPrice;
    private Label lblRegularPrice;
    private Image imgIconFill;
    private Label lblOfferText;
    private Label lbAddToText;
    private Label lblName;
    private CommandableLabel comChangeShoopingList;
    /// <summary>
    /// Its trigger swaps the text and binds the command to UpdateProductCommand once the product is
    /// already in the list.
    /// </summary>
    private Button btnAddProductToShoppingList;

    public BogoDetailView()
    {
        InitializeComponent();
        // GetService returns null when no BogoDetailViewModel is registered.
        ViewModel = CommunityToolkit.Mvvm.DependencyInjection.Ioc.Default.GetService<ViewModels.Ad.BogoDetailViewModel>();
    }

    private void InitializeComponent()
    {
        Shell.SetNavBarIsVisible(this, false);
        Shell.SetPresentationMode(this, PresentationMode.ModalAnimated);
        Shell.SetTabBarIsVisible(this, false);

        Resources.Add("stringToTitleCaseConverter", new StringToTitleCaseConverter());

        var rootGrid = new Grid
        {
            RowDefinitions =
            {
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Star),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto)
            }
        };

        var header = new ViewHeader
        {
            Padding = new Thickness(20, 20, 20, 0)
        };
        header.SetBinding(ViewHeader.PrimaryCommandProperty, new Binding("GoBackCommand"));
        header.SetBinding(ViewHeader.SecondaryCommandParameterProperty, new Binding("CurrentProductDisplay"));
        header.SetValue(ViewHeader.DisplayTypeProperty, ViewHeader.DisplayTypes.Light);
        header.SetValue(ViewHeader.PrimaryImageProperty, ImageSource.FromFile("icon_brand_close"));
        Grid.SetRow(header, 0);
        rootGrid.Children.Add(header);

        var detailsLayout = new VerticalStackLayout
        {
            Padding = new Thickness(20, 0)
        };
        Grid.SetRow(detailsLayout, 1);

        var imagesLayout = new StackLayout();

        indicatorView = new IndicatorView
        {
            AutomationId = "indicatorView",
            StyleId = "indicatorView",
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Center,
            IndicatorColor = Colors.Gray,
            IndicatorSize = 8,
            IndicatorsShape = IndicatorShape.Circle,
            MaximumVisible = 3,
            SelectedIndicatorColor = Colors.Black,
            HeightRequest = 25
        };
        indicatorView.SetBinding(IndicatorView.ItemsSourceProperty, new Binding("ProductImages"));

        var carousel = new CarouselView
        {
            BackgroundColor = Colors.White,
            HorizontalScrollBarVisibility = ScrollBarVisibility.Never,
            IndicatorView = indicatorView,
            HeightRequest = 280,
            ItemTemplate = new DataTemplate(LoadProductImageTemplate)
        };
        carousel.SetBinding(CarouselView.IsSwipeEnabledProperty, new Binding("IsSwipeEnabled"));
        carousel.SetBinding(ItemsView.ItemsSourceProperty, new Binding("ProductImages"));

        imagesLayout.Children.Add(carousel);
        imagesLayout.Children.Add(indicatorView);
        detailsLayout.Children.Add(imagesLayout);

        lblProductName = new Label
        {
            AutomationId = "lblProductName",
            StyleId = "lblProductName",
            Style = FindResource<Style>("BlackBoldText"),
            FontSize = 20,
            Margin = new Thickness(0, 30, 0, 0)
        };
        lblProductName.SetBinding(Label.TextProperty, new Binding("ProductName"));
        detailsLayout.Children.Add(lblProductName);

        lblSaleStory = new Label
        {
            AutomationId = "lblSaleStory",
            StyleId = "lblSaleStory",
            Style = FindResource<Style>("BlackBoldText"),
            FontSize = 16,
            Margin = new Thickness(0, 5, 0, 0)
        };
        lblSaleStory.SetBinding(Label.TextProperty, new Binding("SaleStory"));
        detailsLayout.Children.Add(lblSaleStory);

        lblDealValidity = new Label
        {
            AutomationId = "lblDealValidity",
            StyleId = "lblDealValidity",
            Style = FindResource<Style>("SilverGray14Text"),
            Margin = new Thickness(0, 5, 0, 0)
        };
        lblDealValidity.SetBinding(Label.TextProperty, new Binding("DealValidity"));
        detailsLayout.Children.Add(lblDealValidity);

        var pricesLayout = new HorizontalStackLayout
        {
            Margin = new Thickness(0, 5, 0, 0)
        };

        lblPromoPrice = new Label
        {
            AutomationId = "lblPromoPrice",
            StyleId = "lblPromoPrice",
            FontAttributes = FontAttributes.Bold,
            FontSize = 18,
            TextColor = FindResource<Color>("SaleTextColor"),
            Margin = new Thickness(0, 0, 8, 0)
        };
        lblPromoPrice.SetBinding(Label.TextProperty, new Binding("CurrentProductDisplay.PromoPrice", stringFormat: "$ {0:F2}"));
        lblPromoPrice.SetBinding(VisualElement.IsVisibleProperty, new Binding("CurrentProductDisplay.IsSalePriceVisible"));
        pricesLayout.Children.Add(lblPromoPrice);

        lblRegularPrice = new Label
        {
            AutomationId = "lblRegularPrice",
            StyleId = "lblRegularPrice",
            Style = FindResource<Style>("BoldBodyText"),
            FontSize = 18,
            TextDecorations = TextDecorations.Strikethrough,
            Margin = new Thickness(0, 0, 8, 0)
        };
        lblRegularPrice.SetBinding(Label.TextProperty, new Binding("CurrentProductDisplay.RegularPrice", stringFormat: "$ {0:F2}"));
        lblRegularPrice.SetBinding(VisualElement.IsVisibleProperty, new Binding("CurrentProductDisplay.IsFullPriceVisible"));
        var noSalePriceTrigger = new DataTrigger(typeof(Label))
        {
            Binding = new Binding("CurrentProductDisplay.IsSalePriceVisible"),
            Value = false
        };
        noSalePriceTrigger.Setters.Add(new Setter { Property = Label.TextDecorationsProperty, Value = TextDecorations.None });
        lblRegularPrice.Triggers.Add(noSalePriceTrigger);
        pricesLayout.Children.Add(lblRegularPrice);
        detailsLayout.Children.Add(pricesLayout);

        var offerLayout = new HorizontalStackLayout
        {
            Margin = new Thickness(0, 5, 0, 0)
        };

        imgIconFill = new Image
        {
            AutomationId = "imgIconFill",
            StyleId = "imgIconFill",
            Source = ImageSource.FromFile("icon_fill.png"),
            WidthRequest = 16,
            HeightRequest = 16,
            Margin = new Thickness(0, 0, 6, 0)
        };
        offerLayout.Children.Add(imgIconFill);

        lblOfferText = new Label
        {
            AutomationId = "lblOfferText",
            StyleId = "lblOfferText",
            Style = FindResource<Style>("SSLBold12LabelStyle"),
            VerticalOptions = LayoutOptions.CenterAndExpand,
            FontSize = 12,
            TextColor = FindResource<Color>("BrandTextColor")
        };
        lblOfferText.SetBinding(Label.TextProperty, new Binding("PrePrice", converter: FindResource<IValueConverter>("stringToTitleCaseConverter")));
        offerLayout.Children.Add(lblOfferText);
        detailsLayout.Children.Add(offerLayout);
        rootGrid.Children.Add(detailsLayout);

        var spacer = new BoxView
        {
            Style = FindResource<Style>("Spacer"),
            Margin = new Thickness(5)
        };
        Grid.SetRow(spacer, 2);
        rootGrid.Children.Add(spacer);

        var bottomLayout = new VerticalStackLayout
        {
            Padding = new Thickness(20, 0, 20, 20)
        };
        Grid.SetRow(bottomLayout, 3);

        var shoppingListGrid = new Grid
        {
            ColumnDefinitions =
            {
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Auto)
            }
        };

        var shoppingListNameLayout = new HorizontalStackLayout
        {
            Padding = new Thickness(0, 15)
        };
        Grid.SetColumn(shoppingListNameLayout, 0);

        lbAddToText = new Label
        {
            AutomationId = "lbAddToText",
            StyleId = "lbAddToText",
            Text = AppResources.AddToText,
            Style = FindResource<Style>("BoldBodyText"),
            FontSize = 16
        };
        shoppingListNameLayout.Children.Add(lbAddToText);

        lblName = new Label
        {
            AutomationId = "lblName",
            StyleId = "lblName",
            Style = FindResource<Style>("BoldBodyText"),
            FontSize = 16,
            LineBreakMode = LineBreakMode.TailTruncation,
            Margin = new Thickness(5, 0, 0, 0)
        };
        lblName.SetBinding(Label.TextProperty, new Binding("SelectedShoppingListDisplay.Name") { FallbackValue = AppResources.NoShoppingListSelectedText });
        shoppingListNameLayout.Children.Add(lblName);
        shoppingListGrid.Children.Add(shoppingListNameLayout);

        comChangeShoopingList = new CommandableLabel
        {
            AutomationId = "comChangeShoopingList",
            StyleId = "comChangeShoopingList",
            Text = AppResources.ChangeShoopingList,
            HorizontalOptions = LayoutOptions.End,
            VerticalOptions = LayoutOptions.Center,
            FontSize = 14,
            TextColor = FindResource<Color>("BrandTextColor"),
            Padding = new Thickness(0, 15)
        };
        comChangeShoopingList.SetBinding(CommandableLabel.CommandProperty, new Binding("ChangeShoppingListCommand"));
        Grid.SetColumn(comChangeShoopingList, 1);
        shoppingListGrid.Children.Add(comChangeShoopingList);
        bottomLayout.Children.Add(shoppingListGrid);

        var actionsGrid = new Grid
        {
            ColumnDefinitions =
            {
                new ColumnDefinition(GridLength.Auto),
                new ColumnDefinition(GridLength.Star)
            },
            ColumnSpacing = 15
        };

        var quantityAdjuster = new QuantityAdjuster();
        quantityAdjuster.SetBinding(QuantityAdjuster.DecreaseCommandProperty, new Binding("DecreaseProductQuantityCommand"));
        quantityAdjuster.SetBinding(QuantityAdjuster.DeleteCommandProperty, new Binding("DeleteProductFromShoppingListCommand"));
        quantityAdjuster.SetBinding(QuantityAdjuster.IncreaseCommandProperty, new Binding("IncreaseProductQuantityCommand"));
        quantityAdjuster.SetBinding(QuantityAdjuster.DecreaseCommandParameterProperty, new Binding("CurrentProductDisplay"));
        quantityAdjuster.SetBinding(QuantityAdjuster.DeleteCommandParameterProperty, new Binding("CurrentProductDisplay"));
        quantityAdjuster.SetBinding(QuantityAdjuster.IncreaseCommandParameterProperty, new Binding("CurrentProductDisplay"));
        quantityAdjuster.SetValue(QuantityAdjuster.BackgroundColorProperty, Colors.White);
        quantityAdjuster.SetValue(QuantityAdjuster.BorderColorProperty, Colors.LightGray);
        quantityAdjuster.DecreaseIconColor = FindResource<Color>("BrandTextColor");
        quantityAdjuster.DeleteIconColor = FindResource<Color>("BrandTextColor");
        quantityAdjuster.SetBinding(QuantityAdjuster.HasItemInListProperty, new Binding("CurrentProductDisplay.IsAddedInCurrentShoppingList"));
        quantityAdjuster.SetValue(QuantityAdjuster.IncreaseIconColorProperty, Color.FromArgb("#C8102E"));
        quantityAdjuster.SetBinding(QuantityAdjuster.QuantityProperty, new Binding("CurrentProductDisplay.Quantity"));
        quantityAdjuster.TextColor = FindResource<Color>("DarkGreyColor");
        Grid.SetColumn(quantityAdjuster, 0);
        actionsGrid.Children.Add(quantityAdjuster);

        btnAddProductToShoppingList = new Button
        {
            AutomationId = "btnAddProductToShoppingList",
            StyleId = "btnAddProductToShoppingList",
            Text = AppResources.AddToListText,
            Style = FindResource<Style>("SolidBrandedButton")
        };
        btnAddProductToShoppingList.SetBinding(Button.CommandProperty, new Binding("AddProductToShoppingListCommand"));
        btnAddProductToShoppingList.SetBinding(Button.CommandParameterProperty, new Binding("CurrentProductDisplay"));
        Grid.SetColumn(btnAddProductToShoppingList, 1);
        var addedToListTrigger = new DataTrigger(typeof(Button))
        {
            Binding = new Binding("CurrentProductDisplay.IsAddedInCurrentShoppingList"),
            Value = true
        };
        addedToListTrigger.Setters.Add(new Setter { Property = Button.TextProperty, Value = AppResources.UpdateButtonText });
        addedToListTrigger.Setters.Add(new Setter { Property = Button.CommandProperty, Value = new Binding("UpdateProductCommand") });
        btnAddProductToShoppingList.Triggers.Add(addedToListTrigger);
        actionsGrid.Children.Add(btnAddProductToShoppingList);
        bottomLayout.Children.Add(actionsGrid);
        rootGrid.Children.Add(bottomLayout);

        var activityMask = new ActivityMask();
        activityMask.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsLoading"));
        Grid.SetRowSpan(activityMask, 4);
        rootGrid.Children.Add(activityMask);

        Microsoft.Maui.Controls.Internals.INameScope nameScope = new Microsoft.Maui.Controls.Internals.NameScope();
        Microsoft.Maui.Controls.Internals.NameScope.SetNameScope(this, nameScope);
        nameScope.RegisterName("indicatorView", indicatorView);
        nameScope.RegisterName("lblProductName", lblProductName);
        nameScope.RegisterName("lblSaleStory", lblSaleStory);
        nameScope.RegisterName("lblDealValidity", lblDealValidity);
        nameScope.RegisterName("lblPromoPrice", lblPromoPrice);
        nameScope.RegisterName("lblRegularPrice", lblRegularPrice);
        nameScope.RegisterName("imgIconFill", imgIconFill);
        nameScope.RegisterName("lblOfferText", lblOfferText);
        nameScope.RegisterName("lbAddToText", lbAddToText);
        nameScope.RegisterName("lblName", lblName);
        nameScope.RegisterName("comChangeShoopingList", comChangeShoopingList);
        nameScope.RegisterName("btnAddProductToShoppingList", btnAddProductToShoppingList);

        Content = rootGrid;
    }

    /// <summary>
    /// Looks up the page's own resources first, then the application's; a missing key returns
    /// default, so a misspelled style or color key leaves the property unset instead of throwing.
    /// </summary>
    private T FindResource<T>(string key)
    {
        if (Resources.TryGetValue(key, out var value)
            || (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value)))
        {
            // A key holding another type throws here instead of returning default.
            return (T)value;
        }

        return default;
    }

    /// <summary>
    /// One picture of the product carousel: each item of ProductImages is an image address.
    /// </summary>
    private object LoadProductImageTemplate()
    {
        // AspectFit shows the whole picture inside the 280-high carousel without cropping.
        var image = new Image { Aspect = Aspect.AspectFit };
        image.SetBinding(Image.SourceProperty, ".");
        return image;
    }
}
