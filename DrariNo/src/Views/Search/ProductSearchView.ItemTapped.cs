/*
 * Handles a tap on a row of the product search list. Ads are ignored, and a failed
 * ViewModel.CheckAvailableDevices check shows an error popup and stops. Otherwise the tap is
 * logged to App Center, and then, on the main thread, any open product popup is closed, the
 * current page is popped, the view model's product is refreshed with location details, and a
 * ProductResultsView is pushed. ButtonPress picks the branch: index 0 records a
 * "promoted_product", and any other index or a null ButtonPress records a "search_result" and also
 * sends tap events to Flurry, MabelService and AlgonomyService.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Maui.Views;
using Microsoft.AppCenter.Analytics;
using DrariNo.Helpers;
using Material = DrariNo.Helpers.Material;
using Flurry = DrariNo.Helpers.Flurry;
using DrariNo.Services;
using DrariNo.ViewModels;
using System.Collections.Generic;
using DrariNo.ViewModels.Lists.Support;
using DrariNo.Views.Providers.ProductResult;
using DrariNo.Models.Products;
using ContentView = Microsoft.Maui.Controls.ContentView;
using SkeletonView = DrariNo.Views.SkeletonView;

namespace DrariNo.Views.Search{
    public partial class ProductSearchView : ViewBase
    {
        public ProductSearchView(){
            InitializeComponent();
            // The page binds to whatever MainViewModel the app container resolves, so its state is
            // shared with other views that resolve the same type.
            BindingContext = App.Resolve<MainViewModel>();
        }

        /// <summary>
        /// This is an async void event handler, so the caller does not await it, and exceptions
        /// raised after an await are not returned to the list control.
        /// </summary>
        public async void Handle_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            // Don't navigate if the tapped item is an ad
            var selectedDisplay = e.Item as ProductDisplay;
            // The null-safe comparison treats a non-ProductDisplay item (null cast) as not an ad,
            // so it does not return here.
            if (selectedDisplay?.IsAd == true)
                return;

            if (!ViewModel.CheckAvailableDevices()) {
                ((ItemsView)sender).SelectedItem = null;
                MainThread.BeginInvokeOnMainThread(async () => await PopupErrors.ShowNoProduct());
                return;
            }
            
            ProductDisplay augmentedProduct = null;
            var display = (ProductDisplay) e.Item;
            // With SelectedIndex 1 the location becomes Categories; with index 0, any other index
            // or a null ButtonPress it stays PLPResults.
            var buttonPress = Flurry.Section.PLPResults;
            if ((ButtonPress?.SelectedIndex ?? 0) == 1) { 
                buttonPress = Flurry.Section.Categories;
            }

            // Position is the item's index in TheList.ItemsSource, so the third row sends "2".
            // IndexOf returns -1 when the item is not found. The source must be castable to
            // IList<ProductDisplay>.
            Analytics.TrackEvent("product_info", new Dictionary<string, string> {
                { "location", buttonPress.ToString() },
                { "shopper_id", GlobalSessionData.Instance.ShopperId },
                { "page", Title },
                { "product_id", display.Id },
                { "name", display.Name },
                { "position", ((IList<ProductDisplay>) TheList.ItemsSource).IndexOf(display).ToString() },
                { "list_length", ((IList<ProductDisplay>) TheList.ItemsSource).Count.ToString() },
                { "purchasable", display.IsPurchasable.ToString()}
            });

            // Create a tracking dictionary that can be added to
            Dictionary<string, string> productTracking = new Dictionary<string, string> {
                { "location", buttonPress.ToString() },
                { "position", ((IList<ProductDisplay>)TheList.ItemsSource).IndexOf(display).ToString() },
                { "list_length", ((IList<ProductDisplay>)TheList.ItemsSource).Count.ToString() },
                { "query_type", "voice" }
            };

            // This must run on the main thread, otherwise the table goes blank after the
            // awaited calls finish. The popup is hidden first.
            await MainThread.InvokeOnMainThreadAsync(async () => {
                // The promoted path runs only when ButtonPress exists and shows index 0.
                if (ButtonPress != null && ButtonPress.SelectedIndex == 0 &&
                    e.Item is ProductDisplay) {
                    augmentedProduct = null;
                    if (ViewModel != null){
                        // Here the page is popped before the popup is closed, which is the reverse
                        // of the order in the other branch.
                        Material.PopPage();
                        if (ViewModel.Product.Popup != null) {
                            await ViewModel.Product.Popup.CloseAsync();
                        }
                        // The promotion id of the tapped item is sent as the feature id, and the
                        // current search text is the search term.
                        await ViewModel.Product.UpdateProductsAsync((ProductDisplay) e.Item, new ProductDetails.ProductLocationInfo {
                            FeatureType = "promoted_product",
                            FeatureIndex = ((IList<ProductDisplay>) TheList.ItemsSource).IndexOf(display),
                            FeatureId = display.PromotionId,
                            SearchTerm = ViewModel.Search.SearchText,
                            OfferId = null,
                            DisplayOfferFlag = false,
                            CategoryId = null,
                            Brand = null,
                            Source = null,
                            AiAttributes = null,
                            Label = null
                        });
                        Material.PushPage(new ProductResultsView("PLPResults"));
                    }
                }
                else {
                    // Index 1 is logged as a category tap; every other case is logged as a product
                    // tap.
                    Flurry.TrackEvent(((ButtonPress?.SelectedIndex ?? 0) == 1)
                                  ? Flurry.Event.CategoriesTapped
                                  : Flurry.Event.ProductsTapped, displayEvent(e));
                
                    if (ViewModel.Product.Popup != null) {
                        await ViewModel.Product.Popup.CloseAsync();
                    }
                    Material.PopPage();

                    // augmentedProduct is set only here, so the Mabel and Algonomy calls below
                    // receive the tapped product.
                    if (e.Item is ProductDisplay productDisplay)
                    {
                        augmentedProduct = productDisplay;
                        await ViewModel.Product.UpdateProductsAsync((ProductDisplay) e.Item, new ProductDetails.ProductLocationInfo {
                            FeatureType = "search_result",
                            FeatureIndex = ((IList<ProductDisplay>) TheList.ItemsSource).IndexOf(display),
                            FeatureId = null,
                            SearchTerm = ViewModel.Search.SearchText,
                            OfferId = null,
                            DisplayOfferFlag = false,
                            CategoryId = null,
                            Brand = null,
                            Source = null,
                            AiAttributes = null,
                            Label = null
                        });
                        Material.PushPage(new ProductResultsView("ProductSearch"));
                        
                        // productTracking always carries query_type "voice" together with the
                        // location, position and list length built earlier.
                        MabelService.TrackProductTap(display.Id, "list_tap", productTracking, augmentedProduct);

                        // Track Algonomy product click
                        AlgonomyService.Instance.TrackProductClick(
                            display.Id,
                            "product_search_list",
                            augmentedProduct?.StoreProduct?.ContextualRecommendation
                        );
                    }
                    
                    // Both accessibility values are set at the end of this branch, including when
                    // the item is not a ProductDisplay.
                    TheList.AccessibilityId = 10;

                    TheList.AccessibilityIdentifier = "Search Product Detail List";
                }
            });
        }
    }
}
