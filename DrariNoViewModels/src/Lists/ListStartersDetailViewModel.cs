/*
 * Loads a list starter's products into a checklist and adds the checked items to the user's active
 * shopping list. On initialization it takes the ListStarter passed in, picks its first image,
 * fetches the starter's products, resolves each product's display images and pricing flags, and
 * marks every product selected. It then loads the active shopping list and subscribes to
 * list-selection messages. Generated property-change hooks chain the counts: assigning Products
 * recomputes CheckedCount, which sets IsAllChecked and the check-all button text. Adding items
 * matches against the selected list by ProductWDCode, creating new entries or raising the quantity
 * of ones already there.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrariNo.Models.Lists;
using DrariNo.Services.Api.Lists;
using DrariNo.Services.Api.Lists.Models;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using DrariNo.ViewModels.Lists.Support;
using DrariNo.ViewModels.Messages;

namespace DrariNo.ViewModels.Lists;

public partial class ListStartersDetailViewModel : ViewModelBase
{
    [ObservableProperty]
    private ListStarter listStarter;

    [ObservableProperty]
    private string userShoppingListText;

    [ObservableProperty]
    private ShoppingListDisplay selectedShoppingListDisplay;

    /// <summary>
    /// Replaced as a whole list so that OnProductsChanged runs; toggling IsSelected on an item does
    /// not raise that hook, so counts are refreshed by the Checked and UncheckAll commands instead.
    /// </summary>
    [ObservableProperty]
    private List<ProductDisplay> products;

    /// <summary>
    /// Number of selected products; each change drives IsAllChecked and CheckboxActionText through
    /// OnCheckedCountChanged.
    /// </summary>
    [ObservableProperty]
    private int? checkedCount;

    [ObservableProperty]
    private string listStarterImage;

    [ObservableProperty]
    private bool isAllChecked;

    [ObservableProperty]
    private string checkboxActionText;

    private readonly ILocalizationService _localizationService;
    private readonly IShoppingListService _shoppingListService;
    private readonly ISettingsService _settingsService;

    /// <summary>
    /// Values compared with ProductImage.SpecId; only Small and Thumb_Small are read in
    /// MapImagesFromCollection.
    /// </summary>
    private enum SpecId
    {
        Small = 1,
        Medium = 2,
        Large = 3,
        XLarge = 4,
        XXLarge = 5,
        Thumb_Small = 6,
        Thumb_Medium = 7,
        Thumb_Large = 8,
        Thumb_XLarge = 9,
        Thumb_XXLarge = 10
    }

    public ListStartersDetailViewModel(
        INavigationService navigationService,
        IConfigurationService configurationService,
        IDynatraceService dynatraceService,
        ILocalizationService localizationService,
        IShoppingListService shoppingListService,
        ISettingsService settingsService)
        : base(navigationService, configurationService, dynatraceService)
    {
        _localizationService = localizationService;
        _shoppingListService = shoppingListService;
        _settingsService = settingsService;
    }

    #region Override Methods

    /// <summary>
    /// Order matters: Products is loaded before the shopping list, and the message handler is
    /// registered last, after the initial list has been set.
    /// </summary>
    protected override async void InitializeInternal(object parameter)
    {
        base.InitializeInternal(parameter);

        if (parameter is ListStarter listStarter)
        {
            ListStarter = listStarter;
        }

        // Only the first image's absolute URL is shown; with no images ListStarterImage keeps its
        // previous value.
        if (ListStarter?.ListStarterImages != null && ListStarter.ListStarterImages.Count > 0)
        {
            ListStarterImage = ListStarter.ListStarterImages.FirstOrDefault()?.ListStarterImageAbsoluteURL;
        }

        await GetListStarterProducts();
        await InitializeShoppingList();
        RegisterMessages();
    }

    #endregion

    #region Private Methods


    /// <summary>
    /// Builds the full product list locally and assigns it once at the end, so OnProductsChanged
    /// fires once and counts the products that are all marked selected here; e.g. 4 products give
    /// CheckedCount 4 and the "UncheckAll" text.
    /// </summary>
    private async Task GetListStarterProducts()
    {
        List<ProductDisplay> products = new();

        ListStarterDetailsResponse detailResult = await _shoppingListService.GetListStarterDetails(ListStarter?.ListStarterID);

        if (detailResult?.Products != null)
        {
            foreach (Product product in detailResult.Products)
            {
                // Image mapping runs first, so the generic icon below fills only what mapping left
                // blank.
                MapImagesFromCollection(product);

                if (string.IsNullOrWhiteSpace(product.FrontImage))
                {
                    product.FrontImage = "icon_generic_item.png";
                }

                if (string.IsNullOrWhiteSpace(product.FrontThumbImage))
                {
                    product.FrontThumbImage = "icon_generic_item.png";
                }

                ProductDisplay productDisplay = new(product, _localizationService);

                // Price types are fetched again for each product in the loop.
                List<PriceType> priceTypes = await _shoppingListService.GetPriceTypes();

                // The settings' alcohol opt-in decides whether alcohol products may show a coupon
                // flag.
                UpdatePricingProperties(productDisplay.Product.PriceType, productDisplay, priceTypes, _settingsService.AlcoholOptInStatus);

                productDisplay.IsSelected = true;
                products.Add(productDisplay);
                CheckboxActionText = _localizationService.GetString("UncheckAll");
            }
        }

        this.Products = products;
    }

    /// <summary>
    /// Chooses the product's price type by id, falling back to the regular-pricing type, and sets
    /// display flags from it; with a null or empty priceTypes list the display is left untouched.
    /// </summary>
    private static void UpdatePricingProperties(int pricingType, ProductDisplay productDisplay, List<PriceType> priceTypes, bool showCouponFlagForAlcohol)
    {
        if (priceTypes?.Count > 0)
        {
            PriceType priceType = priceTypes.FirstOrDefault(x => x.Id == pricingType) ?? priceTypes.FirstOrDefault(x => x.Id == (int)PricingTypes.RegularPricing);

            if (priceType != null)
            {
                productDisplay.IsDealAvailable = priceType.Banner;

                // When the user has not opted in, any product in the "alcohol" category (any case)
                // loses its coupon flag even if it has coupons.
                if (!showCouponFlagForAlcohol && productDisplay.Category.Equals("alcohol", StringComparison.CurrentCultureIgnoreCase))
                {
                    productDisplay.IsCouponAvailable = false;
                }
                else
                {
                    // A null HasCoupons or a null Product counts as no coupon.
                    productDisplay.IsCouponAvailable = productDisplay.Product?.HasCoupons.HasValue == true && productDisplay.Product.HasCoupons.Value;
                }

                // Offer text is only ever switched on here; a blank Copy leaves earlier offer
                // values as they were.
                if (!string.IsNullOrWhiteSpace(priceType.Copy))
                {
                    productDisplay.IsOfferTextVisible = true;
                    productDisplay.OfferText = priceType.Copy;
                }

                productDisplay.IsPriceVisible = !priceType.HidePrice;
                productDisplay.IsSalePriceVisible = priceType.SalesPrice;
                productDisplay.IsFullPriceVisible = priceType.FullPrice;
                // Both prices must be enabled; e.g. SalesPrice true and FullPrice false shows the
                // sale price only, with the complete-price view hidden.
                productDisplay.IsCompletePriceVisible = priceType.SalesPrice && priceType.FullPrice;
            }
            else
            {
                // Reached when neither the product's type nor the regular-pricing type is in the
                // list: the full price is shown with no offer text.
                productDisplay.IsPriceVisible = true;
                productDisplay.IsFullPriceVisible = true;
                productDisplay.IsOfferTextVisible = false;
            }
        }
    }

    /// <summary>
    /// Copies image lists out of the product's Images dictionary by key, then sets Small and
    /// Thumb_Small URLs; the front image prefers center-elevated, then planogram, then ecommerce,
    /// each later source only filling values still blank.
    /// </summary>
    private void MapImagesFromCollection(Product pd)
    {
        List<ProductImage>? Planogram = null;
        List<ProductImage>? Ecommerce = null;

        if (pd.Images?.Count > 0)
        {
            // Elevated and nutrition lists are stored on the product, while planogram and
            // ecommerce lists stay local because they only serve as fallbacks.
            if (pd.Images.TryGetValue("nutritionFactsLabelImage", out var nlist))
                pd.NutriFactsLblImgs = nlist;
            if (pd.Images.TryGetValue("frontCenterElevated", out var fclist))
                pd.FrntCntrElevImgs = fclist;
            if (pd.Images.TryGetValue("frontLeftElevated", out var flist))
                pd.FrntLftElevImgs = flist;
            if (pd.Images.TryGetValue("frontRightElevated", out var frlist))
                pd.FrntRghtElevImgs = frlist;
            if (pd.Images.TryGetValue("planogramFront", out var plist))
                Planogram = plist;
            if (pd.Images.TryGetValue("ecommerce", out var ellist))
                Ecommerce = ellist;
        }

        if (pd.NutriFactsLblImgs?.Count > 0)
        {
            pd.NutritionalThumbImage = pd.NutriFactsLblImgs.FirstOrDefault(image => image.SpecId == (int)SpecId.Thumb_Small)?.URL ?? string.Empty;
            pd.NutritionalImage = pd.NutriFactsLblImgs.FirstOrDefault(image => image.SpecId == (int)SpecId.Small)?.URL ?? string.Empty;
        }

        if (pd.FrntCntrElevImgs?.Count > 0)
        {
            // If the center-elevated list lacks a given size the value becomes empty, which lets
            // the planogram and ecommerce steps below supply it.
            pd.FrontThumbImage = pd.FrntCntrElevImgs.FirstOrDefault(image => image.SpecId == (int)SpecId.Thumb_Small)?.URL ?? string.Empty;
            pd.FrontImage = pd.FrntCntrElevImgs.FirstOrDefault(image => image.SpecId == (int)SpecId.Small)?.URL ?? string.Empty;
        }

        if (Planogram?.Count > 0)
        {
            if (string.IsNullOrWhiteSpace(pd.FrontThumbImage))
                pd.FrontThumbImage = Planogram.FirstOrDefault(image => image.SpecId == (int)SpecId.Thumb_Small)?.URL ?? string.Empty;

            if (string.IsNullOrWhiteSpace(pd.FrontImage))
                pd.FrontImage = Planogram.FirstOrDefault(image => image.SpecId == (int)SpecId.Small)?.URL ?? string.Empty;
        }

        if (Ecommerce?.Count > 0)
        {
            if (string.IsNullOrWhiteSpace(pd.FrontThumbImage))
                pd.FrontThumbImage = Ecommerce.FirstOrDefault(image => image.SpecId == (int)SpecId.Thumb_Small)?.URL ?? string.Empty;

            if (string.IsNullOrWhiteSpace(pd.FrontImage))
                pd.FrontImage = Ecommerce.FirstOrDefault(image => image.SpecId == (int)SpecId.Small)?.URL ?? string.Empty;
        }

        if (pd.FrntLftElevImgs?.Count > 0)
        {
            pd.LeftThumbImage = pd.FrntLftElevImgs.FirstOrDefault(image => image.SpecId == (int)SpecId.Thumb_Small)?.URL ?? string.Empty;
            pd.LeftImage = pd.FrntLftElevImgs.FirstOrDefault(image => image.SpecId == (int)SpecId.Small)?.URL ?? string.Empty;
        }

        if (pd.FrntRghtElevImgs?.Count > 0)
        {
            pd.RightThumbImage = pd.FrntRghtElevImgs.FirstOrDefault(image => image.SpecId == (int)SpecId.Thumb_Small)?.URL ?? string.Empty;
            pd.RightImage = pd.FrntRghtElevImgs.FirstOrDefault(image => image.SpecId == (int)SpecId.Small)?.URL ?? string.Empty;
        }
    }

    /// <summary>
    /// Sets the text before the selection in the first branch because
    /// OnSelectedShoppingListDisplayChanged overwrites UserShoppingListText with "AddTo" plus the
    /// name; in the else branch the text is set after, replacing what that hook would write for a
    /// null list.
    /// </summary>
    private async Task InitializeShoppingList()
    {
        ShoppingList? selectedList = await _shoppingListService.GetActiveShoppingList();

        if (selectedList != null)
        {
            UserShoppingListText = null;
            SelectedShoppingListDisplay = new(selectedList);
        }
        else
        {
            SelectedShoppingListDisplay = null;
            UserShoppingListText = _localizationService.GetString("NoShoppingListSelectedText");
        }
    }

    /// <summary>
    /// The strong-reference messenger keeps this instance registered until it is unregistered; a
    /// list picked on the chooser screen arrives here and updates the selection and its label.
    /// </summary>
    private void RegisterMessages()
    {
        StrongReferenceMessenger.Default.Register<ListStartersDetailViewModel, SelectShoppingListMessage>(this, (r, message) =>
        {
            SelectedShoppingListDisplay = message.Value;
        });
    }

    #endregion

    #region Commands

    /// <summary>
    /// Sends analytics and opens the list chooser; the chosen list comes back through
    /// SelectShoppingListMessage.
    /// </summary>
    [RelayCommand]
    public async Task ChangeShoppingListAsync()
    {
        FirebaseExtensions.SendListStarterChangeListAnalytics(this, ListStarter?.ListStarterID, ListStarter?.ListStarterTitle);
        await NavigateTo(NavigationKeys.ShoppingLists.ChooseShoppingList);
    }

    [RelayCommand]
    public async Task AddItemsToListAsync()
    {
        try
        {
            // This starts true, so the result check below reflects the calls that are made.
            bool? result = true;

            List<ProductDisplay> checkedProducts = Products != null ? Products.Where(x => x.IsSelected).ToList() : new List<ProductDisplay>();

            List<Product> productsToAdd = new();
            List<Product> productsToUpdate = new();

            var selectedShoppingListProductWDCodes = SelectedShoppingListDisplay?.Products?.Select(x => x.ProductWDCode).ToList();

            foreach (var productDisplay in checkedProducts)
            {
                // Works on a clone so the displayed product's id, quantity and audit fields are
                // left unchanged.
                Product product = productDisplay.Product.Clone();

                if (selectedShoppingListProductWDCodes != null && selectedShoppingListProductWDCodes.Contains(productDisplay.ProductWDCode))
                {
                    Product? productFromShoppingList = SelectedShoppingListDisplay?.Products?.Where(o => o.ProductWDCode == productDisplay.ProductWDCode).First();

                    if (productFromShoppingList != null)
                    {
                        product.ProductId = productFromShoppingList.ProductId;
                        // Raises the existing line rather than adding a duplicate; e.g. a list
                        // quantity of 2 is sent as 3.
                        product.Quantity = productFromShoppingList.Quantity + 1;

                        productsToUpdate.Add(product);
                    }

                    productFromShoppingList = null;
                }
                else
                {
                    // New entries get a fresh GUID id and a quantity of 1.
                    product.ProductId = Guid.NewGuid().ToString();
                    product.Quantity = 1;
                    productsToAdd.Add(product);
                }

                // These fields are set after the product is queued; Product is a class, so the
                // queued object receives them.
                product.CreatedDate = DateTime.Now;
                product.CreatedBy = _settingsService.JALVIRIOMemberId;
                product.IsChecked = false;
            }

            // The service calls and the toast happen only when at least one item is checked: new
            // items are added, items already on the list are raised, and a failed add skips the
            // raise.
            if (productsToAdd.Any() || productsToUpdate.Any())
            {
                if (productsToAdd.Any())
                    result = await _shoppingListService.AddMultipleProductsToShoppingListAsync(SelectedShoppingListDisplay?.ShoppingList?.Id.ToString(), productsToAdd);

                if (productsToUpdate.Any() && result == true)
                    result = await _shoppingListService.UpdateMultipleProductsToShoppingListAsync(SelectedShoppingListDisplay?.ShoppingList?.Id.ToString(), productsToUpdate);

                // Reading Value on a null service result throws, and the catch block below records
                // it.
                if (result.Value)
                {
                    // The message is chosen by the total of added and raised items: exactly 1
                    // gives the singular text, otherwise the plural; the View action opens the
                    // selected list's detail page.
                    if ((productsToAdd.Count + productsToUpdate.Count) == 1)
                        ShowToast(ToastTypes.Success, _localizationService.GetString("OneItemAddedToList"), _localizationService.GetString("View"), async () =>
                        await NavigateTo(NavigationKeys.Lists.ListDetail, SelectedShoppingListDisplay.ShoppingList.Id), 5);
                    else
                        ShowToast(ToastTypes.Success, _localizationService.GetString("ItemsAddedToList"), _localizationService.GetString("View"), async () =>
                        await NavigateTo(NavigationKeys.Lists.ListDetail, SelectedShoppingListDisplay.ShoppingList.Id), 5);
                    FirebaseExtensions.SendListStarterAddItemsAnalytics(this, ListStarter?.ListStarterID, checkedProducts);
                }
            }

        }
        catch (Exception ex)
        {
            // Errors are tracked and not rethrown, so the command ends without a toast.
            ExceptionHandlingExtensions.TrackError(ex, null);
        }
    }

    [RelayCommand]
    public void Checked(ProductDisplay productDisplay)
    {
        // Recounts from the current IsSelected flags rather than adjusting by one, so the count
        // stays correct whatever state the item is in.
        var selectedCount = Products?.Count(p => p.IsSelected == true) ?? 0;
        CheckedCount = selectedCount;

        FirebaseExtensions.SendListStarterCheckedAnalytics(
            this,
            ListStarter?.ListStarterID,
            productDisplay?.Product?.PrimaryUPC,
            productDisplay?.IsSelected ?? false);
    }

    [RelayCommand]
    public void UncheckAll()
    {
        // Toggles every product: when all are checked it clears them, otherwise it checks them
        // all, and the CheckedCount change updates IsAllChecked and the button text.
        if (IsAllChecked)
        {
            foreach (var p in Products)
                p.IsSelected = false;
            CheckedCount = 0;
        }
        else
        {
            foreach (var p in Products)
                p.IsSelected = true;
            CheckedCount = Products?.Count;
        }

        FirebaseExtensions.SendListStarterUncheckAnalytics(this, ListStarter?.ListStarterID, null);
    }

    #endregion

    /// <summary>
    /// A null value produces "AddTo" followed by an empty name.
    /// </summary>
    partial void OnSelectedShoppingListDisplayChanged(ShoppingListDisplay value)
    {
        UserShoppingListText = $"{_localizationService.GetString("AddTo")} {value?.Name}";
    }

    partial void OnProductsChanged(List<ProductDisplay> value)
    {
        // A null list gives 0; the generated hook only runs when the new count differs from the
        // current one.
        CheckedCount = value?.Count(p => p.IsSelected == true) ?? 0;
    }

    partial void OnCheckedCountChanged(int? value)
    {
        // An empty list counts as all checked, since 0 equals a Count of 0, so the text reads
        // "UncheckAll".
        IsAllChecked = value == Products?.Count;
        CheckboxActionText = IsAllChecked ? _localizationService.GetString("UncheckAll") : _localizationService.GetString("CheckAll");
    }

}
