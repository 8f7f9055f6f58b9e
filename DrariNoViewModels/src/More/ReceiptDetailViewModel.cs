/*
 * Shows one receipt and, when the shopper asks to add it to a list, turns its sale items into
 * product entries for an add-to-shopping-list screen. InitializeInternal must run first: it takes
 * a GetReceiptDetail, sets the title and HTML, and fills ReceiptsItemList, which every later step
 * reads. ExecuteAddToList finds the shopper's shopping list, searches product details for the
 * receipt's item ids, and hands the results to DisplayAddNewReceipt. That method maps each result
 * to a ProductDisplay, sets its pricing flags from the price types, and navigates with an
 * EReceiptAddToShoppingList payload.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrariNo.Models.Customers;
using DrariNo.Models.Lists;
using DrariNo.Models.Lists.ProductDetails;
using DrariNo.Models.More.Receipt;
using DrariNo.Services.Api.Customers.Models;
using DrariNo.Services.Api.Lists;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using DrariNo.ViewModels.Lists.Support;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

namespace DrariNo.ViewModels.More;

public partial class ReceiptDetailViewModel : ListViewModelBase
{
    private readonly ILocalizationService _localizationService;
    private readonly IShoppingListService _shoppingListService;
    private readonly ISettingsService _settingsService;

    /// <summary>
    /// Bound receipt HTML; kept as an empty string rather than null when the receipt has none.
    /// </summary>
    [ObservableProperty]
    private string _receiptDetails;

    /// <summary>
    /// Receipts from the navigation parameter, appended in InitializeInternal and read by the
    /// search, the date stamp and both navigation payloads.
    /// </summary>
    internal readonly List<Receipt> ReceiptsItemList;

    /// <summary>
    /// Placeholder image used by MapProductResultToProduct whenever a front, left or right image or
    /// thumbnail is blank.
    /// </summary>
    internal const string icon_general = "icon_generic_item.png";

    public ReceiptDetailViewModel(
        INavigationService navigationService,
        IConfigurationService configurationService,
        IDynatraceService dynatraceService,
        ILocalizationService localizationService,
        IShoppingListService shoppingListService,
        ISettingsService settingsService) :
        base(navigationService, configurationService, dynatraceService)
    {
        _localizationService = localizationService;
        _shoppingListService = shoppingListService;
        _settingsService = settingsService;
        _receiptDetails = string.Empty;
        ReceiptsItemList = [];
    }

    protected override void InitializeInternal(object? parameter)
    {
        base.InitializeInternal(parameter);
        if (parameter is GetReceiptDetail getReceiptDetail)
        {
            var firstReceipt = getReceiptDetail.ReceiptItemList?.FirstOrDefault();
            // Title is date, a localized connector word, then time, all from the first receipt; a
            // time of 14:05 renders as "2:05 PM". With no receipts, the date and time parts are
            // empty and only the connector word remains between spaces.
            Title = $"{firstReceipt?.TransactionDateTime.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture)} {_localizationService.GetString("PointsHistoryAt", "")} {firstReceipt?.TransactionDateTime.ToString("h:mm tt", CultureInfo.InvariantCulture).ToUpper()}";
            ReceiptDetails = getReceiptDetail.ReceiptHtml ?? string.Empty;
            if (getReceiptDetail.ReceiptItemList != null)
            {
                // Appends rather than replaces, so receipts from an earlier initialization stay in
                // the list.
                ReceiptsItemList.AddRange(getReceiptDetail.ReceiptItemList);
            }
        }
    }

    /// <summary>
    /// The toolkit generates ExecuteAddToListCommand from this method for the view to bind to.
    /// </summary>
    [RelayCommand]
    public async Task ExecuteAddToList()
    {
        // StopIsLoading is reached only after the list lookup, the product search and navigation
        // have all finished.
        StartIsLoading();
        var shoppingLists = new ShoppingList();
        var response = await _shoppingListService.GetShoppingLists(_settingsService.JALVIRIOMemberId);
        if (response?.Count > 0)
        {
            // Picks the list whose customer id, as a trimmed string, equals the member id ignoring
            // case. If the service returns no lists, the empty ShoppingList created above is kept;
            // if none match, this yields null.
            shoppingLists = response.FirstOrDefault(x => x.CustomerId.ToString().Trim().Equals(_settingsService.JALVIRIOMemberId.Trim(), StringComparison.OrdinalIgnoreCase));
        }

        List<ProductDisplay> productDisplays = [];
        string dateStamp = string.Empty;
        var searchCriteria = SetSearchCriteriaParameter();
        var transactionDate = ReceiptsItemList?.FirstOrDefault()?.TransactionDateTime.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
        // Unlike the title, this uses "hh" and the current culture, so 9:05 in the morning becomes
        // "09:05 AM" here but "9:05 AM" in the title.
        var transactionTime = ReceiptsItemList?.FirstOrDefault()?.TransactionDateTime.ToString("hh:mm tt").ToUpper();
        // The localized template receives the date as {0} and the time as {1}; with no receipts,
        // both format as empty text.
        dateStamp = string.Format(_localizationService.GetString("EReceiptsYourPurchasesText", ""), transactionDate, transactionTime);
        var productSearchResponse = await _shoppingListService.GetProductDetails(searchCriteria);
        productDisplays = await DisplayAddNewReceipt(productDisplays, dateStamp, productSearchResponse, shoppingLists);

        StopIsLoading();
    }

    /// <summary>
    /// Builds the product search from the user's store and every sale item id found on the
    /// receipts.
    /// </summary>
    internal SearchCriteria SetSearchCriteriaParameter()
    {
        // A store id that does not parse as an integer leaves StoreID at 0.
        int.TryParse(_settingsService.UserStoreId, out int croppedStoreId);
        var searchCriteria = new SearchCriteria
        {
            StoreID = croppedStoreId,
            UPCs = [],
        };
        if (ReceiptsItemList != null)
        {
            foreach (var item in ReceiptsItemList)
            {
                var itemsUngrouped = item.ItemsUngrouped;
                // Entries without a SaleItem are skipped; an item id appearing on several lines is
                // added once per line.
                foreach (var itmgrp in itemsUngrouped)
                {
                    var saleItem = itmgrp.SaleItem;
                    if (saleItem is not null)
                    {
                        searchCriteria.UPCs.Add(saleItem.ItemId);
                    }
                }
            }
            searchCriteria.Page = 0;
            searchCriteria.PageSize = 0;
        }
        return searchCriteria;
    }

    /// <summary>
    /// Both branches navigate with the same payload shape; only when the search returned results
    /// are price types fetched and the product list rebuilt, otherwise the caller's list (empty
    /// from ExecuteAddToList) is passed through.
    /// </summary>
    internal async Task<List<ProductDisplay>> DisplayAddNewReceipt(List<ProductDisplay> productDisplays, string dateStamp, PagedProductSearchResult? response, ShoppingList shoppingLists)
    {
        if (response?.Result.Count > 0)
        {
            var productResults = response.Result;
            var PriceTypes = await _shoppingListService.GetPriceTypes();
            productDisplays = MapProductResultToProductDisplayForSelectedShoppingList(productResults, PriceTypes, shoppingLists);
            var parameters = new EReceiptAddToShoppingList
            (
                productDisplays,
                ReceiptsItemList,
                dateStamp,
                shoppingLists
            );
            await NavigateTo(NavigationKeys.More.EReceiptAddToShopping, parameters);
        }
        else
        {
            var parameters = new EReceiptAddToShoppingList
            (
                productDisplays,
                ReceiptsItemList,
                dateStamp,
                shoppingLists
            );
            await NavigateTo(NavigationKeys.More.EReceiptAddToShopping, parameters);
        }
        return productDisplays;
    }

    /// <summary>
    /// Matches each search result against the selected list by ProductWDCode, so the screen can
    /// show which receipt products are already on that list; a null or empty result list returns an
    /// empty list.
    /// </summary>
    internal List<ProductDisplay> MapProductResultToProductDisplayForSelectedShoppingList(List<ProductResult> productResults, List<PriceType>? priceTypes, ShoppingList selectedShoppingList)
    {
        bool showCouponFlagForAlcohol = SetCouponFlag();
        List<ProductDisplay> addNewReceiptProduct = [];
        ProductDisplay? productDisplay = null;
        Product product;
        if (productResults?.Count > 0)
        {
            foreach (var result in productResults)
            {
                product = new Product();
                // When no matching list was found every result is built from the search result.
                // An existing list entry is reused as-is and flagged as already on the list;
                // only products not on the list are built from the search result.
                product = selectedShoppingList?.Products?.FirstOrDefault(x => x.ProductWDCode == result.ProductWDCode)!;
                if (product == null)
                {
                    product = MapProductResultToProduct(result);
                    if (product != null)
                    {
                        productDisplay = new ProductDisplay(product, _localizationService);
                    }
                }
                else
                {
                    productDisplay = new ProductDisplay(product, _localizationService)
                    {
                        IsAddedInCurrentShoppingList = true
                    };
                }
                if (productDisplay != null)
                {
                    // Pricing flags are keyed by the product's own PriceType, whether the product
                    // came from the list or from the search.
                    UpdateProductPricingProperties(productDisplay.Product.PriceType, productDisplay, priceTypes, showCouponFlagForAlcohol);
                    addNewReceiptProduct.Add(productDisplay);
                }
            }
        }
        return addNewReceiptProduct;
    }

    /// <summary>
    /// Reads the global customer info: no customer means false, a birth year of 1901 forces true,
    /// and otherwise the customer's alcohol promo opt-in value is used.
    /// </summary>
    internal static bool SetCouponFlag()
    {
        bool showCouponFlagForAlcohol = false;
        var CustomerInfo = ApplicationSettings.CustomerInfo;
        if (CustomerInfo != null && CustomerInfo.Customer != null)
        {
            Customer customer = CustomerInfo?.Customer!;
            if (customer.BirthDate.Year.ToString().Equals("1901")) showCouponFlagForAlcohol = true;
            else showCouponFlagForAlcohol = customer.AlcoholPromoOptInStatus.Value;
        }
        return showCouponFlagForAlcohol;
    }

    /// <summary>
    /// Looks up the product's price type by id and falls back to the RegularPricing entry. If
    /// neither exists, price and full price are shown and offer text is hidden. A null or empty
    /// price type list leaves the display unchanged.
    /// </summary>
    internal static void UpdateProductPricingProperties(int pricingType, ProductDisplay productDisplay, List<PriceType>? priceTypes, bool showCouponFlagForAlcohol)
    {
        if (priceTypes?.Count > 0)
        {
            var priceType = priceTypes.FirstOrDefault(x => x.Id == pricingType);

            priceType ??= priceTypes.FirstOrDefault(x => x.Id == (int)PricingTypes.RegularPricing);

            if (priceType != null)
            {
                SetProductDisplayValue(productDisplay, showCouponFlagForAlcohol, priceType);
            }
            else
            {
                productDisplay.IsPriceVisible = true;
                productDisplay.IsFullPriceVisible = true;
                productDisplay.IsOfferTextVisible = false;
            }
        }
    }

    internal static void SetProductDisplayValue(ProductDisplay productDisplay, bool showCouponFlagForAlcohol, PriceType? priceType)
    {
        // Callers pass a non-null price type; UpdateProductPricingProperties only calls this after
        // its null check.
        productDisplay.IsDealAvailable = priceType!.Banner;
        // Coupons are hidden for the Alcohol category when the shopper has not opted in.
        if (!showCouponFlagForAlcohol && productDisplay.Category.Equals("alcohol", StringComparison.CurrentCultureIgnoreCase))
        {
            productDisplay.IsCouponAvailable = false;
        }
        else
        {
            productDisplay.IsCouponAvailable = productDisplay.Product?.HasCoupons ?? false;
        }
        // A blank Copy leaves OfferText and its visibility as they were rather than clearing them.
        if (!string.IsNullOrWhiteSpace(priceType.Copy))
        {
            productDisplay.IsOfferTextVisible = true;
            productDisplay.OfferText = priceType.Copy;
        }
        productDisplay.IsPriceVisible = !priceType.HidePrice;
        productDisplay.IsSalePriceVisible = priceType.SalesPrice;
        productDisplay.IsFullPriceVisible = priceType.FullPrice;
        // Complete pricing needs both flags; SalesPrice true with FullPrice false shows only the
        // sale price and sets this to false.
        productDisplay.IsCompletePriceVisible = priceType.SalesPrice && priceType.FullPrice;
    }

    /// <summary>
    /// Copies search fields into a new Product with Quantity 1. It never returns null, and it swaps
    /// blank front, left and right images and thumbnails for icon_general, while nutrition and
    /// ingredient images are copied unchanged.
    /// </summary>
    internal static Product? MapProductResultToProduct(ProductResult? result)
    {
        Product product = new()
        {
            TagLine1 = result!.TagLine1,
            TagLine2 = result!.TagLine2,
            CatDesc = result!.CatDesc,
            ProductDesc = result!.ProductDesc,
            ProductWDCode = Convert.ToInt32(result!.ProductWDCode),
            SubcatDesc = result!.SubcatDesc,
            PrimaryUPC = result!.PrimaryUPC.ToString(),
            EnrichedDescription = result!.EnrichedDescription,
            POSDesc = result!.POSDesc,
            Quantity = 1,
            RetailSize = result!.RetailSize,
            RetailUOM = result!.RetailUOM,
            SyndExtendedSize = result!.SyndExtendedSize,
            SyndLongItemDescription = result!.SyndLongItemDescription,
            SyndIngredients = result!.SyndIngredients,
            SyndProductDetails = result!.SyndProductDetails,
            SyndProductName = result!.SyndProductName,
            SyndWarnings = result!.SyndWarnings,
            FrntCntrElevImgs = result!.FrntCntrElevImgs,
            FrntLftElevImgs = result!.FrntLftElevImgs,
            FrntRghtElevImgs = result!.FrntRghtElevImgs,
            NutriFactsLblImgs = result!.NutriFactsLblImgs,
            IngredImgs = result!.IngredImgs,
            FrontImage = string.IsNullOrWhiteSpace(result!.FrontImage) ? icon_general : result!.FrontImage,
            FrontThumbImage = string.IsNullOrWhiteSpace(result.FrontThumbImage) ? icon_general : result.FrontThumbImage,
            LeftImage = string.IsNullOrWhiteSpace(result.LeftImage) ? icon_general : result.LeftImage,
            LeftThumbImage = string.IsNullOrWhiteSpace(result.LeftThumbImage) ? icon_general : result.LeftThumbImage,
            RightImage = string.IsNullOrWhiteSpace(result.RightImage) ? icon_general : result.RightImage,
            RightThumbImage = string.IsNullOrWhiteSpace(result.RightThumbImage) ? icon_general : result.RightThumbImage,
            NutritionalThumbImage = result.NutritionalThumbImage,
            IngredientsImage = result.IngredientsImage,
            IngredientsThumbImage = result.IngredientsThumbImage,
            PromoPrice = result!.PromoPrice,
            RegularPrice = result!.RegularPrice,
            PromoPriceMultiple = result!.PromoPriceMultiple,
            PromoPricePerUnit = result!.PromoPricePerUnit,
            RegularPriceMultiple = result!.RegularPriceMultiple,
            HasCoupons = result!.HasCoupons,
            PriceType = result!.PriceType,
            PromoEndDate = result!.PromoEndDate,
            Aisle = result!.Aisle,
            AisleSide = result!.AisleSide
        };
        return product;
    }
}

/// <summary>
/// Navigation parameter read by InitializeInternal: optional receipt HTML plus the receipts whose
/// first entry supplies the title's date and time.
/// </summary>
public class GetReceiptDetail
{
    public GetReceiptDetail(string? ReceiptHtml, List<Receipt> ReceiptItemList)
    {
        this.ReceiptHtml = ReceiptHtml;
        this.ReceiptItemList = ReceiptItemList;
    }

    public string? ReceiptHtml { get; set; }

    public List<Receipt> ReceiptItemList { get; set; }
}

/// <summary>
/// Payload for the add-to-shopping screen. ReceiptsItemList is the view model's own list instance,
/// not a copy, so later appends to it are visible through this object.
/// </summary>
public class EReceiptAddToShoppingList(List<ProductDisplay> productDisplays, List<Receipt> receiptsItemList, string dateStamp, ShoppingList shoppingList)
{
    public List<ProductDisplay> ProductDisplays { get; set; } = productDisplays;
    public List<Receipt> ReceiptsItemList { get; set; } = receiptsItemList;
    public string DateStamp { get; set; } = dateStamp;
    public ShoppingList ShoppingList { get; set; } = shoppingList;
}
