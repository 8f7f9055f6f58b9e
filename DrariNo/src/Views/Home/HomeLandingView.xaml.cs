/*
 * Builds the home page entirely in code and wires it to HomeLandingViewModel by property-name
 * bindings. InitializeComponent creates the header, search, alert bar, scrolling sections,
 * overlays and wallet drawer, then registers them in the page's name scope. The constructor then
 * sets the binding context, finds the Flybuy view and points the loyalty section at the drawer.
 * Lifecycle overrides rebind or dispose the drawer's toasts and reset the loyalty source, and
 * deeplinks and queries are passed to the view model.
 */
using CommunityToolkit.Maui.Alerts;
using FFImageLoading.Maui;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Layouts;
using Microsoft.Maui.Storage;
using DrariNo.Controllers;
using DrariNo.Controls;
using DrariNo.Controls.View;
using DrariNo.Converters;
using DrariNo.Helpers;
using DrariNo.Localization;
using DrariNo.Models.Home;
using DrariNo.Models.Home.Enums;
using DrariNo.Models.Lists;
using DrariNo.ViewModels.Home;
using DrariNo.ViewModels.Lists.Support;
using DrariNo.Views.Drawers;
using DrariNo.Views.Flybuy;
using DrariNo.ViewModels.Rewards.Support;
using DrariNo.ViewModels;
using CommunityToolkit.Maui.Converters;
using DrariNo.Models.Flybuy;
using System.Collections.Generic;
using DrariNo.Models.Home.Enums.WeeklyAd;
namespace DrariNo.Views.Home;
public partial class HomeLandingView : ViewBase
{
/// <summary>
/// Refers to the same instance as the FlybuyOrderView field, reached through the name scope lookup
/// in the constructor.
/// </summary>
readonly FlybuyOrderView _flybuyOrderView;
Grid griGreetings;
Label lblTitle;
Image imgMystoreIcon;
Label lblMystore;
Image imgIconUp;
CommandableImage imgNotification;
ProductSearch schHomeProductSearch;
CommandableGrid griAlertBar;
Label lblAlertBar;
Image lblAlertBarIcon;
RefreshView rfshPageContent;
FlybuyOrderView FlybuyOrderView;
CarouselView cslHome;
LoyaltySection sctLoyalty;
HorizontalScrollView hscPickedForYou;
HorizontalScrollView hscCoupons;
HorizontalScrollView hscBuyItAgain;
VerticalStackLayout hscPromoTiles;
HorizontalScrollView hscNewToMyStore;
HorizontalScrollView hscRecipes;
CommandableStackLayout stkStoreMask;
StackLayout stkLoadingMask;
Image imgRefreshAnimation;
DrawerView drwWalletView;
WalletDrawer drwWallet;
public HomeLandingView()
{
// Must run first, because sctLoyalty, drwWallet and the named elements read below are all created
// here.
InitializeComponent();
this.SetGlobalBindingContext<HomeLandingViewModel>();
// FindByName works only because InitializeComponent registers every named element in this page's
// name scope; without that registration the lookup returns null and the cast yields a null field.
_flybuyOrderView = (FlybuyOrderView)this.FindByName("FlybuyOrderView");
// The second assignment always wins, so the loyalty section starts out pointing at the drawer
// view; OnNavigatedTo then picks the source per tab.
sctLoyalty.Source = drwWallet;
sctLoyalty.Source = drwWalletView;
}
/// <summary>
/// Grid rows are 0 greetings, 1 search, 2 alert bar, 3 refresh animation and 4 content; the store
/// mask, store details and loading mask come later in Children and span several rows, so they are
/// drawn over the content.
/// </summary>
void InitializeComponent()
{
Shell.SetTabBarIsVisible(this, true);
Resources.Add("activeOpacityConverter", new ActiveOpacityConverter());

lblTitle = new Label
{
AutomationId = "lblTitle",
Style = (Style)GetStaticResource("ViewHeaderText"),
HorizontalOptions = LayoutOptions.Start,
HorizontalTextAlignment = TextAlignment.Start,
LineBreakMode = LineBreakMode.TailTruncation,
Margin = new Thickness(0, 0, 5, 0)
};
lblTitle.SetBinding(Label.TextProperty, "Title");
Grid.SetColumn(lblTitle, 0);

imgMystoreIcon = new Image
{
AutomationId = "imgMystoreIcon",
Source = ImageSource.FromFile("icon_header_mystore.png"),
VerticalOptions = LayoutOptions.Center,
WidthRequest = 24,
HeightRequest = 24
};

lblMystore = new Label
{
AutomationId = "lblMystore",
Text = AppResources.MyStore,
Style = (Style)GetStaticResource("GreetingLabel"),
HorizontalOptions = LayoutOptions.Center,
VerticalTextAlignment = TextAlignment.Center
};

imgIconUp = new Image
{
AutomationId = "imgIconUp",
Source = ImageSource.FromFile("icon_chevron_header_down.png"),
HorizontalOptions = LayoutOptions.End,
VerticalOptions = LayoutOptions.Center,
WidthRequest = 24,
HeightRequest = 24
};
var storeDetailsTrigger = new DataTrigger(typeof(Image)) { Binding = new Binding("ShowStoreDetails"), Value = "true" };
storeDetailsTrigger.Setters.Add(new Setter { Property = Image.SourceProperty, Value = ImageSource.FromFile("icon_chevron_header_up.png") });
imgIconUp.Triggers.Add(storeDetailsTrigger);

var storeSelector = new HorizontalStackLayout
{
HorizontalOptions = LayoutOptions.CenterAndExpand,
VerticalOptions = LayoutOptions.CenterAndExpand,
Spacing = 3,
Children = { imgMystoreIcon, lblMystore, imgIconUp }
};
Grid.SetColumn(storeSelector, 1);
var storeSelectorTap = new TapGestureRecognizer();
storeSelectorTap.SetBinding(TapGestureRecognizer.CommandProperty, "ToggleStoreDetailsVisibilityCommand");
storeSelector.GestureRecognizers.Add(storeSelectorTap);

griGreetings = new Grid
{
AutomationId = "griGreetings",
ColumnDefinitions = { new ColumnDefinition(GridLength.Star), new ColumnDefinition(GridLength.Auto) },
Children = { lblTitle, storeSelector }
};
var greetingsPanel = new StackLayout
{
Style = (Style)GetStaticResource("ViewHeaderDarkPanel"),
Children = { griGreetings }
};
Grid.SetRow(greetingsPanel, 0);

imgNotification = new CommandableImage
{
AutomationId = "imgNotification",
Source = ImageSource.FromFile("notification_dot.png"),
HeightRequest = 26
};
imgNotification.SetBinding(CommandableImage.CommandProperty, "NavigateToNotificationsPageCommand");
Grid.SetColumn(imgNotification, 0);

schHomeProductSearch = new ProductSearch { AutomationId = "schHomeProductSearch" };
schHomeProductSearch.SetBinding(ProductSearch.BarcodeCommandProperty, "NavigateToScannerCommand");
schHomeProductSearch.SetBinding(ProductSearch.SearchCommandProperty, "NavigateToSearchPageCommand");
Grid.SetColumn(schHomeProductSearch, 1);

var searchGrid = new Grid
{
ColumnDefinitions = { new ColumnDefinition(GridLength.Auto), new ColumnDefinition(GridLength.Star) },
ColumnSpacing = 12,
HeightRequest = 40,
Children = { imgNotification, schHomeProductSearch }
};
var searchPanel = new StackLayout
{
Style = (Style)GetStaticResource("ViewHeaderDarkPanel"),
Margin = new Thickness(0),
Children = { searchGrid }
};
Grid.SetRow(searchPanel, 1);

lblAlertBar = new Label
{
AutomationId = "lblAlertBar",
Style = (Style)GetStaticResource("ViewSubHeaderText"),
HorizontalTextAlignment = TextAlignment.Start,
CharacterSpacing = -0.22,
Margin = new Thickness(0, 0, 5, 0)
};
lblAlertBar.SetBinding(Label.TextProperty, "AlertBarText");
AutomationProperties.SetIsInAccessibleTree(lblAlertBar, false);

lblAlertBarIcon = new Image
{
AutomationId = "lblAlertBarIcon",
Source = ImageSource.FromFile("icon_red_chevron_right.png"),
HeightRequest = 16
};
AutomationProperties.SetIsInAccessibleTree(lblAlertBarIcon, true);
Grid.SetColumn(lblAlertBarIcon, 2);

griAlertBar = new CommandableGrid
{
AutomationId = "griAlertBar",
BackgroundColor = (Color)GetStaticResource("Gray100"),
ColumnDefinitions = { new ColumnDefinition(GridLength.Star), new ColumnDefinition(GridLength.Auto) },
HeightRequest = 44,
Padding = new Thickness(22, 0),
Children = { lblAlertBar, lblAlertBarIcon }
};
griAlertBar.SetBinding(CommandableGrid.CommandProperty, "ViewAlertDetailsCommand");
griAlertBar.SetBinding(CommandableGrid.CommandParameterProperty, "AlertBarAction");
griAlertBar.SetBinding(VisualElement.IsVisibleProperty, "HasAlertBar");
AutomationProperties.SetIsInAccessibleTree(griAlertBar, true);
SemanticProperties.SetHint(griAlertBar, "Tap to see the full alert message");
Grid.SetRow(griAlertBar, 2);

FlybuyOrderView = new FlybuyOrderView { WidthRequest = 342 };

cslHome = new CarouselView
{
AutomationId = "cslHome",
BackgroundColor = Colors.White,
WidthRequest = 400,
HeightRequest = 250,
Margin = new Thickness(0, 16, 0, 0),
ItemTemplate = new DataTemplate(CreateCarouselItemView)
};
cslHome.SetBinding(VisualElement.IsVisibleProperty, "HasCarouselItems");
cslHome.SetBinding(ItemsView.ItemsSourceProperty, "CarouselItems");
cslHome.SetBinding(CarouselView.PositionProperty, "CarouselIndex");

sctLoyalty = new LoyaltySection { AutomationId = "sctLoyalty" };
sctLoyalty.SetBinding(VisualElement.IsVisibleProperty, "ShowRewardsSection");
var expiringPointsTrigger = new DataTrigger(typeof(LoyaltySection)) { Binding = new Binding("HasExpiringPoints"), Value = "True" };
expiringPointsTrigger.Setters.Add(new Setter { Property = LoyaltySection.MarginProperty, Value = new Thickness(0, 0, 0, 70) });
sctLoyalty.Triggers.Add(expiringPointsTrigger);
var noExpiringPointsTrigger = new DataTrigger(typeof(LoyaltySection)) { Binding = new Binding("HasExpiringPoints"), Value = "False" };
noExpiringPointsTrigger.Setters.Add(new Setter { Property = LoyaltySection.MarginProperty, Value = new Thickness(0) });
sctLoyalty.Triggers.Add(noExpiringPointsTrigger);

hscPickedForYou = new HorizontalScrollView { AutomationId = "hscPickedForYou" };
hscPickedForYou.SetBinding(HorizontalScrollView.CtaCommandProperty, "AddProductToListCommand");
hscPickedForYou.SetBinding(HorizontalScrollView.DetailCommandProperty, "NavigateToProductDetailsCommand");
hscPickedForYou.SetBinding(HorizontalScrollView.SectionCommandProperty, "SeeAllPickedForYouDealsCommand");
hscPickedForYou.SetBinding(HorizontalScrollView.SectionItemCommandProperty, "FavoriteItemActionCommand");
hscPickedForYou.SetBinding(HorizontalScrollView.SelectedListCommandProperty, "ChangeShoppingListCommand");
hscPickedForYou.SetBinding(VisualElement.IsVisibleProperty, "HasPickedForYouProducts");
hscPickedForYou.SetBinding(HorizontalScrollView.SectionDataProperty, "PickedForYouSectionItems");
hscPickedForYou.SetValue(HorizontalScrollView.SectionTitleProperty, AppResources.PickedForYouDealsTitle);
hscPickedForYou.SetBinding(HorizontalScrollView.SelectedShoppingListProperty, "SelectedShoppingListDisplay");
hscPickedForYou.SetValue(HorizontalScrollView.ShowSelectedListProperty, true);

hscCoupons = new HorizontalScrollView { AutomationId = "hscCoupons" };
hscCoupons.SetBinding(HorizontalScrollView.CtaCommandProperty, "AddCouponToWalletCommand");
hscCoupons.SetBinding(HorizontalScrollView.SectionCommandProperty, "SeeAllCouponsCommand");
hscCoupons.SetBinding(HorizontalScrollView.SectionItemCommandProperty, "ViewCouponCommand");
hscCoupons.SetBinding(VisualElement.IsVisibleProperty, "HasCoupons");
hscCoupons.SetBinding(HorizontalScrollView.SectionDataProperty, "CouponSectionItems");
hscCoupons.SetValue(HorizontalScrollView.SectionTitleProperty, AppResources.CouponsTitle);
hscCoupons.SetBinding(HorizontalScrollView.SelectedShoppingListProperty, "SelectedShoppingListDisplay");

hscBuyItAgain = new HorizontalScrollView { AutomationId = "hscBuyItAgain" };
hscBuyItAgain.SetBinding(HorizontalScrollView.CtaCommandProperty, "AddProductToListCommand");
hscBuyItAgain.SetBinding(HorizontalScrollView.DetailCommandProperty, "NavigateToProductDetailsCommand");
hscBuyItAgain.SetBinding(HorizontalScrollView.SectionCommandProperty, "SeeAllBuyItAgainCommand");
hscBuyItAgain.SetBinding(HorizontalScrollView.SectionItemCommandProperty, "FavoriteItemActionCommand");
hscBuyItAgain.SetBinding(HorizontalScrollView.SelectedListCommandProperty, "ChangeShoppingListCommand");
hscBuyItAgain.SetBinding(VisualElement.IsVisibleProperty, "HasBuyItAgain");
hscBuyItAgain.SetBinding(HorizontalScrollView.SectionDataProperty, "BuyItAgainSectionItems");
hscBuyItAgain.SetValue(HorizontalScrollView.SectionTitleProperty, AppResources.BuyItAgainTitle);
hscBuyItAgain.SetBinding(HorizontalScrollView.SelectedShoppingListProperty, "SelectedShoppingListDisplay");
hscBuyItAgain.SetValue(HorizontalScrollView.ShowSelectedListProperty, true);

hscPromoTiles = new VerticalStackLayout { AutomationId = "hscPromoTiles" };
hscPromoTiles.SetBinding(BindableLayout.ItemsSourceProperty, "PromoTiles");
BindableLayout.SetItemTemplate(hscPromoTiles, CreatePromoTileTemplate());

hscNewToMyStore = new HorizontalScrollView { AutomationId = "hscNewToMyStore" };
hscNewToMyStore.SetBinding(HorizontalScrollView.CtaCommandProperty, "AddProductToListCommand");
hscNewToMyStore.SetBinding(HorizontalScrollView.DetailCommandProperty, "NavigateToProductDetailsCommand");
hscNewToMyStore.SetBinding(HorizontalScrollView.SectionCommandProperty, "SeeAllNewToMyStoreCommand");
hscNewToMyStore.SetBinding(HorizontalScrollView.SectionItemCommandProperty, "FavoriteItemActionCommand");
hscNewToMyStore.SetBinding(HorizontalScrollView.SelectedListCommandProperty, "ChangeShoppingListCommand");
hscNewToMyStore.SetBinding(VisualElement.IsVisibleProperty, "HasNewToMyStoreItems");
hscNewToMyStore.SetBinding(HorizontalScrollView.SectionDataProperty, "NewToMyStoreSectionItems");
hscNewToMyStore.SetValue(HorizontalScrollView.SectionTitleProperty, AppResources.NewToMyStoreTitle);
hscNewToMyStore.SetBinding(HorizontalScrollView.SelectedShoppingListProperty, "SelectedShoppingListDisplay");
hscNewToMyStore.SetValue(HorizontalScrollView.ShowSelectedListProperty, true);

hscRecipes = new HorizontalScrollView { AutomationId = "hscRecipes" };
hscRecipes.SetBinding(HorizontalScrollView.SectionCommandProperty, "ViewRecipeCommand");
hscRecipes.SetBinding(VisualElement.IsVisibleProperty, "HasRecipes");
hscRecipes.SetBinding(HorizontalScrollView.SectionDataProperty, "RecommendedRecipeList");
hscRecipes.SetValue(HorizontalScrollView.SectionTitleProperty, AppResources.RecommendedRecipes);
hscRecipes.SetValue(HorizontalScrollView.ShowSelectedListProperty, false);

var pageContent = new VerticalStackLayout
{
Padding = new Thickness(0),
Children = { FlybuyOrderView, cslHome, sctLoyalty, hscPickedForYou, hscCoupons, hscBuyItAgain, hscPromoTiles, hscNewToMyStore, hscRecipes }
};

rfshPageContent = new RefreshView
{
AutomationId = "rfshPageContent",
Style = (Style)GetStaticResource("WalletOffset"),
BackgroundColor = (Color)GetStaticResource("White"),
RefreshColor = (Color)GetStaticResource("White"),
Content = new ScrollView { Content = pageContent }
};
rfshPageContent.SetBinding(RefreshView.CommandProperty, "RefreshCommand");
rfshPageContent.SetBinding(RefreshView.IsRefreshingProperty, "IsRefreshing");
rfshPageContent.SetBinding(VisualElement.OpacityProperty, new Binding("IsAnimating", converter: (IValueConverter)GetStaticResource("activeOpacityConverter")));
rfshPageContent.Refreshing += OnRefreshing;
Grid.SetRow(rfshPageContent, 4);

stkStoreMask = new CommandableStackLayout
{
AutomationId = "stkStoreMask",
BackgroundColor = Colors.Transparent,
CascadeInputTransparent = false
};
stkStoreMask.SetBinding(CommandableStackLayout.CommandProperty, "ToggleStoreDetailsVisibilityCommand");
stkStoreMask.SetBinding(VisualElement.IsVisibleProperty, "ShowStoreDetails");
Grid.SetRow(stkStoreMask, 2);
Grid.SetRowSpan(stkStoreMask, 3);

var storeDetails = new StoreDetailsSection
{
VerticalOptions = LayoutOptions.StartAndExpand,
Margin = new Thickness(0, 54, 0, 0)
};
storeDetails.SetValue(StoreDetailsSection.IsWeeklyAdProperty, false);
storeDetails.SetBinding(StoreDetailsSection.ShowStoreDetailsProperty, "ShowStoreDetails");
Grid.SetRow(storeDetails, 1);
Grid.SetRowSpan(storeDetails, 3);

stkLoadingMask = new StackLayout
{
AutomationId = "stkLoadingMask",
BackgroundColor = Color.FromArgb("#55FFFFFF")
};
stkLoadingMask.SetBinding(VisualElement.IsVisibleProperty, "IsRefreshing");
Grid.SetRowSpan(stkLoadingMask, 5);

imgRefreshAnimation = new Image
{
AutomationId = "imgRefreshAnimation",
Style = (Style)GetStaticResource("RefreshAnimation")
};
imgRefreshAnimation.SetBinding(VisualElement.IsVisibleProperty, "IsAnimating");
imgRefreshAnimation.SetBinding(Image.IsAnimationPlayingProperty, "IsAnimating");

var refreshAnimationPanel = new Grid
{
BackgroundColor = (Color)GetStaticResource("White"),
HeightRequest = 100,
Children = { imgRefreshAnimation }
};
refreshAnimationPanel.SetBinding(VisualElement.IsVisibleProperty, "IsAnimating");
Grid.SetRow(refreshAnimationPanel, 3);

var pageGrid = new Grid
{
RowDefinitions =
{
new RowDefinition(GridLength.Auto),
new RowDefinition(GridLength.Auto),
new RowDefinition(GridLength.Auto),
new RowDefinition(GridLength.Auto),
new RowDefinition(GridLength.Star)
},
Children = { greetingsPanel, searchPanel, griAlertBar, rfshPageContent, stkStoreMask, storeDetails, stkLoadingMask, refreshAnimationPanel }
};
AbsoluteLayout.SetLayoutFlags(pageGrid, AbsoluteLayoutFlags.All);
AbsoluteLayout.SetLayoutBounds(pageGrid, new Rect(0, 0, 1, 1));

drwWallet = new WalletDrawer { AutomationId = "drwWallet" };
drwWallet.SetBinding(WalletDrawer.IsExpandedProperty, new Binding("IsExpanded", source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(DrawerView), 1)));

drwWalletView = new DrawerView
{
AutomationId = "drwWalletView",
Style = (Style)GetStaticResource("WalletDrawerTabsStyle")
};
drwWalletView.SetBinding(DrawerView.CloseCommandProperty, new Binding("BindingContext.ShowSummaryCommand", source: drwWallet));
drwWalletView.SetValue(DrawerView.DrawerContentProperty, drwWallet);

var nameScope = Microsoft.Maui.Controls.Internals.NameScope.GetNameScope(this) ?? new Microsoft.Maui.Controls.Internals.NameScope();
Microsoft.Maui.Controls.Internals.NameScope.SetNameScope(this, nameScope);
var namedElements = new (string Name, Element Element)[]
{
("this", this),
("griGreetings", griGreetings),
("lblTitle", lblTitle),
("imgMystoreIcon", imgMystoreIcon),
("lblMystore", lblMystore),
("imgIconUp", imgIconUp),
("imgNotification", imgNotification),
("schHomeProductSearch", schHomeProductSearch),
("griAlertBar", griAlertBar),
("lblAlertBar", lblAlertBar),
("lblAlertBarIcon", lblAlertBarIcon),
("rfshPageContent", rfshPageContent),
("FlybuyOrderView", FlybuyOrderView),
("cslHome", cslHome),
("sctLoyalty", sctLoyalty),
("hscPickedForYou", hscPickedForYou),
("hscCoupons", hscCoupons),
("hscBuyItAgain", hscBuyItAgain),
("hscPromoTiles", hscPromoTiles),
("hscNewToMyStore", hscNewToMyStore),
("hscRecipes", hscRecipes),
("stkStoreMask", stkStoreMask),
("stkLoadingMask", stkLoadingMask),
("imgRefreshAnimation", imgRefreshAnimation),
("drwWalletView", drwWalletView),
("drwWallet", drwWallet)
};
foreach (var (name, element) in namedElements)
{
nameScope.RegisterName(name, element);
element.StyleId ??= name;
}

Content = new AbsoluteLayout
{
VerticalOptions = LayoutOptions.FillAndExpand,
BackgroundColor = (Color)GetStaticResource("White"),
CascadeInputTransparent = false,
InputTransparent = true,
Children = { pageGrid, drwWalletView }
};
}
object GetStaticResource(string key)
{
// Page-level resources win over application resources; null comes back when neither holds the key,
// so the casts at call sites get null for a missing style or color.
if (Resources.TryGetValue(key, out var value))
{
return value;
}
if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
{
return value;
}
return null;
}
protected override void DoOnHandlerChanged()
{
// Null-conditional because the lookup in the constructor can leave the field null.
_flybuyOrderView?.SetFitchPanelHidden(true);
}
protected override void OnAppearing()
{
base.OnAppearing();
// Only an expanded drawer rebinds here, since its toast handlers are attached only while expanded.
if (drwWallet.IsExpanded)
{
drwWallet.BindEvents();
}
}
protected override async void OnDisappearing()
{
// Keeps drwWallet as the source if it is set; any other source goes back to the drawer view.
if (sctLoyalty.Source != drwWallet)
{
sctLoyalty.Source = drwWalletView;
}
// The wallet drawer is disposed on every disappear although the page instance and its field
// remain; OnAppearing binds an expanded drawer's toasts again.
drwWallet.Dispose();
base.OnDisappearing();
}
protected async override void OnNavigatedTo(NavigatedToEventArgs args)
{
base.OnNavigatedTo(args);
// Any arrival clears the saved flyer store and language.
Preferences.Remove(Preferences_Keys.StoreViewSelectedFlyerStoreId);
Preferences.Remove(Preferences_Keys.StoreViewSelectedFlyerLanguageId);
// The section uses the drawer view.
if (sctLoyalty.Source != drwWalletView)
{
sctLoyalty.Source = drwWalletView;
}
}
/// <summary>
/// Processes the deeplink.
/// </summary>
/// <param name="queryParams">The query parameters given.</param>
public void ProcessDeeplink(Dictionary<string, string> queryParams)
{
// A BindingContext that is not a HomeLandingViewModel makes this cast throw, and a null one fails
// on the next line.
var vm = (HomeLandingViewModel)BindingContext;
vm.ProcessDeeplink(queryParams);
}
/// <summary>
/// Processes the query.
/// </summary>
/// <param name="query">The query parameters given.</param>
public void ProcessQuery(Dictionary<string, object> query)
{
var vm = (HomeLandingViewModel)BindingContext;
vm.ProcessQuery(query);
}
void OnRefreshing(object s, EventArgs a)
{
// Runs when the user pulls to refresh, hiding the Flybuy panel.
_flybuyOrderView.ToggleFitchPanelVisible(false);
}
}
