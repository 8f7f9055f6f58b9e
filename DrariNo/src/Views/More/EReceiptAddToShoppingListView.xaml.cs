/*
 * Builds the e-receipt add-to-shopping-list page in code as a five-row grid: header, date, chosen
 * list with its item list, separator and add button. All changing values are bound to view model
 * properties by name. The add button dims and ignores taps while CheckedCount is "0".
 */
using CommunityToolkit.Maui.Converters;
using CommunityToolkit.Maui.Views;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using DrariNo.Controls;
using DrariNo.Controls.View;
using DrariNo.Converters;
using DrariNo.Localization;
using DrariNo.ViewModels;
using DrariNo.Models;
using DrariNo.ViewModels.More;
using DrariNo.Views.More;

namespace DrariNo.Views.More;

public partial class EReceiptAddToShoppingListView : ViewBase
{
    private ViewHeader hdrReceiptList;
    private Label lblDataStamp;
    private Label lblShoppingListName;
    private CommandableLabel btnChangeShoppingList;
    private Label lblItemsToAdd;
    /// <summary>
    /// Both labels send GenericCommand with "check" or "uncheck"; IsCheckBox shows exactly one of
    /// them.
    /// </summary>
    private CommandableLabel comReceiptItemsUncheckAll;
    private CommandableLabel comReceiptItemsCheckAll;
    private StackLayout staProductList;
    private Button btnAddToList;

    public EReceiptAddToShoppingListView()
    {
        InitializeComponent();
    }

    /// <summary>
    /// The converters are added first because a later binding reads the inverse converter from
    /// Resources.
    /// </summary>
    private void InitializeComponent()
    {
        Resources.Add("inverseBooleanConverter", new InvertedBoolConverter());
        Resources.Add("stringToTitleCaseConverter", new StringToTitleCaseConverter());

        var mainGrid = new Grid
        {
            RowDefinitions = new RowDefinitionCollection(
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Star),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto))
        };

        // Header
        var headerStack = new VerticalStackLayout();
        hdrReceiptList = new ViewHeader
        {
            AutomationId = "hdrReceiptList",
            Margin = new Thickness(21, 5, 21, 5)
        };
        hdrReceiptList.SetValue(ViewHeader.TextProperty, AppResources.AddToShoppingList);
        hdrReceiptList.SetBinding(ViewHeader.PrimaryCommandProperty, "GoBackCommand");
        hdrReceiptList.SetValue(ViewHeader.DisplayTypeProperty, ViewHeader.DisplayTypes.Light);
        hdrReceiptList.SetValue(ViewHeader.PrimaryImageProperty, ImageSource.FromFile("icon_brand_close.png"));
        headerStack.Children.Add(hdrReceiptList);
        headerStack.Children.Add(new BoxView { Style = (Style)GetResource("Spacer") });
        mainGrid.Children.Add(headerStack);

        // Receipt date
        lblDataStamp = new Label
        {
            AutomationId = "lblDataStamp",
            Style = (Style)GetResource("DarkGrayText"),
            HorizontalOptions = LayoutOptions.Center,
            Padding = new Thickness(0, 8, 0, 0)
        };
        lblDataStamp.SetBinding(Label.TextProperty, "DateStamp");
        Grid.SetRow(lblDataStamp, 1);
        mainGrid.Children.Add(lblDataStamp);

        // Shopping list and items
        var contentGrid = new Grid
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            RowDefinitions = new RowDefinitionCollection(
                new RowDefinition(GridLength.Auto),
                new RowDefinition(new GridLength(1)),
                new RowDefinition(GridLength.Star)),
            Margin = new Thickness(0)
        };
        Grid.SetRow(contentGrid, 2);

        var shoppingListStack = new StackLayout
        {
            Orientation = StackOrientation.Horizontal,
            Margin = new Thickness(24, 25, 24, 15)
        };
        Grid.SetRow(shoppingListStack, 0);

        lblShoppingListName = new Label
        {
            AutomationId = "lblShoppingListName",
            Style = (Style)GetResource("BlackSemiBold"),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            LineBreakMode = LineBreakMode.TailTruncation
        };
        lblShoppingListName.SetBinding(Label.TextProperty, "SelectedShoppingListName");
        shoppingListStack.Children.Add(lblShoppingListName);

        btnChangeShoppingList = new CommandableLabel
        {
            AutomationId = "btnChangeShoppingList",
            Text = AppResources.ChangeShoopingList,
            Style = (Style)GetResource("PrimaryDarkSemiBold")
        };
        btnChangeShoppingList.SetBinding(CommandableLabel.CommandProperty, "ChangeShoppingListCommand");
        shoppingListStack.Children.Add(btnChangeShoppingList);
        contentGrid.Children.Add(shoppingListStack);

        var shoppingListSeparator = new BoxView
        {
            BackgroundColor = (Color)GetResource("LightGreyColor"),
            HeightRequest = 1,
            Margin = new Thickness(24, 0, 24, 0)
        };
        Grid.SetRow(shoppingListSeparator, 1);
        contentGrid.Children.Add(shoppingListSeparator);

        var itemsGrid = new Grid
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand,
            RowDefinitions = new RowDefinitionCollection(
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto)),
            RowSpacing = 0
        };
        Grid.SetRow(itemsGrid, 2);

        var itemsHeaderStack = new StackLayout
        {
            Orientation = StackOrientation.Horizontal,
            Margin = new Thickness(24, 14, 24, 10)
        };
        Grid.SetRow(itemsHeaderStack, 0);

        lblItemsToAdd = new Label
        {
            AutomationId = "lblItemsToAdd",
            Text = AppResources.ShoppingListItemsToAdd,
            Style = (Style)GetResource("BlackSemiBold"),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            LineBreakMode = LineBreakMode.TailTruncation
        };
        itemsHeaderStack.Children.Add(lblItemsToAdd);

        comReceiptItemsUncheckAll = new CommandableLabel
        {
            AutomationId = "comReceiptItemsUncheckAll",
            Text = AppResources.UnCheckAllCheckBox,
            Style = (Style)GetResource("PrimaryDarkSemiBold")
        };
        comReceiptItemsUncheckAll.SetBinding(CommandableLabel.CommandProperty, "GenericCommand");
        comReceiptItemsUncheckAll.SetValue(CommandableLabel.CommandParameterProperty, "uncheck");
        comReceiptItemsUncheckAll.SetBinding(VisualElement.IsVisibleProperty,
            new Binding("IsCheckBox", converter: (IValueConverter)Resources["inverseBooleanConverter"]));
        itemsHeaderStack.Children.Add(comReceiptItemsUncheckAll);

        comReceiptItemsCheckAll = new CommandableLabel
        {
            AutomationId = "comReceiptItemsCheckAll",
            Text = AppResources.CheckAllCheckBox,
            Style = (Style)GetResource("PrimaryDarkSemiBold")
        };
        comReceiptItemsCheckAll.SetBinding(CommandableLabel.CommandProperty, "GenericCommand");
        comReceiptItemsCheckAll.SetValue(CommandableLabel.CommandParameterProperty, "check");
        comReceiptItemsCheckAll.SetBinding(VisualElement.IsVisibleProperty, "IsCheckBox");
        itemsHeaderStack.Children.Add(comReceiptItemsCheckAll);
        itemsGrid.Children.Add(itemsHeaderStack);

        var productScroll = new ScrollView
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand,
            VerticalScrollBarVisibility = ScrollBarVisibility.Never
        };
        Grid.SetRow(productScroll, 1);

        staProductList = new StackLayout
        {
            AutomationId = "staProductList"
        };
        staProductList.SetBinding(BindableLayout.ItemsSourceProperty, "ProductList");
        BindableLayout.SetItemTemplate(staProductList, new DataTemplate(LoadDataTemplate));
        productScroll.Content = staProductList;
        itemsGrid.Children.Add(productScroll);
        contentGrid.Children.Add(itemsGrid);
        mainGrid.Children.Add(contentGrid);

        // Footer
        var footerSeparator = new BoxView
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            BackgroundColor = (Color)GetResource("LightGreyColor"),
            HeightRequest = 1
        };
        Grid.SetRow(footerSeparator, 3);
        mainGrid.Children.Add(footerSeparator);

        btnAddToList = new Button
        {
            AutomationId = "btnAddToList",
            Style = (Style)GetResource("SolidBrandedButton"),
            HorizontalOptions = LayoutOptions.Fill,
            VerticalOptions = LayoutOptions.EndAndExpand,
            HeightRequest = 48,
            Margin = new Thickness(24)
        };
        btnAddToList.SetBinding(Button.TextProperty, "AddToListButtonCopy");
        btnAddToList.SetBinding(Button.CommandProperty, "AddToShoppingListCommand");
        Grid.SetRow(btnAddToList, 4);

        var noItemsCheckedTrigger = new DataTrigger(typeof(Button))
        {
            Binding = new Binding("CheckedCount"),
            Value = "0"
        };
        noItemsCheckedTrigger.Setters.Add(new Setter { Property = VisualElement.OpacityProperty, Value = 0.5 });
        noItemsCheckedTrigger.Setters.Add(new Setter { Property = VisualElement.InputTransparentProperty, Value = true });
        btnAddToList.Triggers.Add(noItemsCheckedTrigger);
        mainGrid.Children.Add(btnAddToList);

        Content = mainGrid;
    }

    /// <summary>
    /// Looks in the page's own resources first, then the application's. A key in neither throws
    /// from the application dictionary, and the casts at each call site throw on a mismatched type.
    /// </summary>
    private object GetResource(string key)
    {
        if (Resources.TryGetValue(key, out var value))
            return value;

        return Application.Current.Resources[key];
    }
}
