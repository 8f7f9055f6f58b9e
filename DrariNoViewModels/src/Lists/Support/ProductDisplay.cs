/*
 * Wraps one list Product for binding and adds the view state the product itself does not hold. The
 * constructor normalizes the model it receives: a missing product, quantity, category or promo end
 * date is filled in, and ad hoc items are marked available in store. Many properties read and
 * write the wrapped Product directly, and most of their setters raise no change notification. Flag
 * properties keep their own fields and raise notifications. Names, sizes, prices, deal dates and
 * coupon banners are recomputed on every get. Coupons reach the view through CouponsCollection,
 * which is refilled only when AreCouponsVisible is set.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrariNo.Models.Lists;
using DrariNo.Services.Device;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;

namespace DrariNo.ViewModels.Lists.Support;

public partial class ProductDisplay : ObservableObject
{
    #region Local Fields   
    /// <summary>
    /// Bound collection of coupons. The AreCouponsVisible setter clears it and, when that value is
    /// true, refills it from Coupons, so it stays empty while coupons are hidden.
    /// </summary>
    public ObservableCollection<CouponDealDisplay> CouponsCollection { get; } = new ObservableCollection<CouponDealDisplay>();
    private readonly ILocalizationService _localizationService;
    private bool _isEnabled = true;
    private bool _isBusy;
    /// <summary>
    /// Each [ObservableProperty] field gets a generated property that raises change notifications;
    /// the one for _isSelected also calls OnIsSelectedChanged.
    /// </summary>
    [ObservableProperty]
    private int _quantity;
    [ObservableProperty]
    private string _productDesc;
    [ObservableProperty]
    private bool _isFavorite;
    [ObservableProperty]
    private bool _isCheckBoxSelected;
    [ObservableProperty]
    private bool _isQuantityAdjusterVisible;
    [ObservableProperty]
    private bool _isFavoriteItemsAddOrRemove;
    [ObservableProperty]
    private bool _isAnyCouponAvailable;
    [ObservableProperty]
    private bool _isCouponVisible;
    /// <summary>
    /// The wrapped model. Pass-through properties and the constructor change this object in place.
    /// </summary>
    private Product _product;
    private ProductTypes _productType;
    private string _favoriteID;
    private int _count;
    private bool _isCounterVisible;
    private bool _isResetSwipe;
    private bool _isAddedInCurrentShoppingList;
    private Guid _shoppingListId;
    private bool _isPriceVisible;
    private bool _isSalePriceVisible;
    private bool _isFullPriceVisible;
    private bool _isCompletePriceVisible = false;
    private bool _isOfferTextVisible = false;
    private bool _isCouponAvailable = false;
    private bool _isBottomLineVisible = true;
    private bool _showImages = true;
    private bool _isDealAvailable = false;
    private string _offerText;
    [ObservableProperty]
    private bool _isSelected;
    private DateTimeOffset? _couponEndDate = null;
    private string _pickedforyouorbuyitagain;
    private bool _isPriceHold;
    private bool _areCouponsVisible;
    private List<CouponDealDisplay> _coupons = new List<CouponDealDisplay>();
    private bool _isFavoritesList = false;
    #endregion


    #region Constructor
    public ProductDisplay(Product productObj, ILocalizationService localizationService)
    {
        
        _localizationService = localizationService;
        // A null argument is replaced with an empty Product, so later members can dereference
        // _product without checks.
        _product = productObj ?? new Product();
        // A quantity of zero or less is shown as 1, e.g. a product with Quantity 0 starts at 1.
        Quantity = _product.Quantity > 0 ? _product.Quantity : 1;
        ProductType = _product.IsAdhoc ? ProductTypes.Adhoc : ProductTypes.Regular;
        IsSelected = _product.IsChecked;
        // An empty category is replaced in the model itself with a localized generic label, so
        // Category is not empty for such items.
        if (String.IsNullOrEmpty(_product.CatDesc))
        {
            _product.CatDesc = _localizationService.GetString("GenericItems", StringConstants.Res_ListLogics);
        }

        // Favorite-related values are set only for favorites; for other products they keep their
        // defaults (null id, false flags, null description).
        if (_product != null && _product.IsFavorite)
        {
            if (!String.IsNullOrEmpty(_product.Id)) FavoriteID = _product.Id;
            ProductDesc = GetProductNameWithSizeDesc();
            IsFavorite = _product.IsFavorite;
            IsQuantityAdjusterVisible = _product.IsFavorite;
            IsFavoriteItemsAddOrRemove = _product.IsFavorite;
        }
        if (_product.IsAdhoc)
        {
            // Marking ad hoc items as available keeps IsFavoriteVisible true for them as long as
            // they have no deal id.
            _product.IsAvailableInStore = true;
        }
        if (Deal != null)
        {
            // A deal found for the product's DealId overwrites the model's PromoEndDate with the
            // deal's ValidTo.
            _product.PromoEndDate = Deal.ValidTo;
        }
    }
    #endregion

    #region Properties


    public bool IsBusy
    {
        get { return _isBusy; }
        set { SetProperty(ref _isBusy, value); }
    }

    /// <summary>
    /// Looked up again from DealId on every get; it is null when DealId is null or empty.
    /// </summary>
    public WeeklyAdCouponItem Deal
    {
        get
        {
            return string.IsNullOrEmpty(DealId) ? null : DealAndCouponHelper.WeeklyAdFlyerItemFromID(DealId);
        }
    }

    public DateTime? PromoEndDate
    {
        // The model's own end date takes precedence; the deal's ValidTo is used only when the
        // model has none.
        get => _product.PromoEndDate ?? Deal?.ValidTo;
    }

    public Product Product
    {
        get { return _product; }
        set { SetProperty(ref _product, value); }
    }

    public bool IsFavoriteVisible
    {
        // True only when the product is in store and is either not ad hoc, or ad hoc with no deal
        // id.
        get { return IsAvailableInStore && (!IsAdhoc || (IsAdhoc && _product.DealId == null)); }
    }

    public ProductTypes ProductType
    {
        get { return _productType; }
        set { SetProperty(ref _productType, value); }
    }

    public string FavoriteID
    {
        get { return _favoriteID; }
        set { SetProperty(ref _favoriteID, value); }
    }
    public int Count
    {
        get { return _count; }
        set { SetProperty(ref _count, value); }
    }

    public bool? HasCoupon
    {
        get { return _product.HasCoupons; }
    }

    public double RegularPrice
    {
        get { return GetRegularPrice(); }
    }

    public double PromoPrice
    {
        get { return GetPromoPrice(); }
    }

    public bool IsEnabled
    {
        get { return _isEnabled; }
        set { SetProperty(ref _isEnabled, value); }
    }

    public bool IsCounterVisible
    {
        get { return _isCounterVisible; }
        set { SetProperty(ref _isCounterVisible, value); }
    }

    public bool IsResetSwipe
    {
        get { return _isResetSwipe; }
        set { SetProperty(ref _isResetSwipe, value); }
    }
    public bool IsAddedInCurrentShoppingList
    {
        get { return _isAddedInCurrentShoppingList; }
        set { SetProperty(ref _isAddedInCurrentShoppingList, value); }
    }
    public Guid ShoppingListId
    {
        get { return _shoppingListId; }
        set { SetProperty(ref _shoppingListId, value); }
    }

    public bool IsPriceVisible
    {
        get { return _isPriceVisible; }
        set { SetProperty(ref _isPriceVisible, value); }
    }

    public bool IsSalePriceVisible
    {
        get { return _isSalePriceVisible; }
        set { SetProperty(ref _isSalePriceVisible, value); }
    }

    public bool IsFullPriceVisible
    {
        get { return _isFullPriceVisible; }
        set { SetProperty(ref _isFullPriceVisible, value); }
    }

    public bool IsCompletePriceVisible
    {
        get { return _isCompletePriceVisible; }
        set { SetProperty(ref _isCompletePriceVisible, value); }
    }

    public bool IsOfferTextVisible
    {
        get { return _isOfferTextVisible; }
        set { SetProperty(ref _isOfferTextVisible, value); }
    }

    public bool IsCouponAvailable
    {
        get { return _isCouponAvailable; }
        set { SetProperty(ref _isCouponAvailable, value); }
    }

    public bool IsDealAvailable
    {
        get { return _isDealAvailable; }
        set { SetProperty(ref _isDealAvailable, value); }
    }
    public string DealId
    {
        get => _product.DealId;
    }

    public string OfferText
    {
        get { return _offerText; }
        set { SetProperty(ref _offerText, value); }
    }

    public bool IsBottomLineVisible
    {
        get { return _isBottomLineVisible; }
        set { SetProperty(ref _isBottomLineVisible, value); }
    }

    public bool ShowImages
    {
        get { return _showImages; }
        set { SetProperty(ref _showImages, value); }
    }

    public bool IsFavoritesList
    {
        get { return _isFavoritesList; }
        set { SetProperty(ref _isFavoritesList, value); }
    }

    public string ProductName
    {
        get => ConcatenateName();
        // The getter builds the name from EnrichedDescription and both tag lines, but this setter
        // writes only TagLine1. A set value does not appear in the name while EnrichedDescription
        // is non-blank, and the setter raises no notification.
        set
        {
            if (_product.TagLine1 != value)
            {
                _product.TagLine1 = value;
            }
        }
    }

    public string FrontThumbImage
    {
        get => _product.FrontThumbImage;
    }

    public string FrontImage
    {
        get => _product.FrontImage;
    }

    public string LeftThumbImage
    {
        get => _product.LeftThumbImage;
    }

    public string LeftImage
    {
        get => _product.LeftImage;
    }

    public string RightThumbImage
    {
        get => _product.RightThumbImage;
    }

    public string RightImage
    {
        get => _product.RightImage;
    }

    public string IngredientsThumbImage
    {
        get => _product.IngredientsThumbImage;
    }

    public string IngredientsImage
    {
        get => _product.IngredientsImage;
    }

    public string NutritionalThumbImage
    {
        get => _product.NutritionalThumbImage;
    }

    public string NutritionalImage
    {
        get => _product.NutritionalImage;
    }

    public string ProductImage
    {
        get
        {
            // Falls back to the bundled generic icon when FrontImage is null or empty.
            return !String.IsNullOrEmpty(_product.FrontImage) ? _product.FrontImage : "icon_generic_item.png";
        }
    }

    public ProductPrice Price
    {
        get => _product.Price;
        set => _product.Price = value;
    }

    public DateTime CreatedDate
    {
        get => _product.CreatedDate;
        set => _product.CreatedDate = value;
    }

    public DateTime? UpdatedDate
    {
        get => _product.UpdatedDate;
        set => _product.UpdatedDate = value;
    }

    public string Category
    {
        // Returned in lower case, and as an empty string when the model has no category.
        get => _product.CatDesc?.ToLower() ?? String.Empty;
        set
        {
            if (_product.CatDesc != value)
            {
                _product.CatDesc = value;
            }
        }
    }

    public string Aisle
    {
        get => _product.Aisle ?? String.Empty;
        set => _product.Aisle = value;
    }

    public string AisleSide
    {
        get => _product.AisleSide ?? String.Empty;
        set => _product.AisleSide = value;
    }

    public string Notes
    {
        get => _product.Notes;
        set
        {
            _product.Notes = value;
            OnPropertyChanged("Notes");
            // HasNotes is derived from Notes, so it is notified here as well.
            OnPropertyChanged("HasNotes");
        }
    }

    public bool HasNotes
    {
        get => !String.IsNullOrEmpty(_product.Notes);
    }

    public string Description
    {
        get => _product.SyndProductDetails;
        set => _product.SyndProductDetails = value; 
    }

    public bool IsAdhoc
    {
        get => _product.IsAdhoc;
        // Like the other pass-through setters below, this writes the model only when the value
        // differs and raises no change notification.
        set
        {
            if (_product.IsAdhoc != value)
            {
                _product.IsAdhoc = value;
            }
        }
    }

    public int ProductWDCode
    {
        get => _product.ProductWDCode;
        set
        {
            if (_product.ProductWDCode != value)
            {
                _product.ProductWDCode = value;
            }
        }
    }

    public bool IsAvailableInStore
    {
        get => _product.IsAvailableInStore;
        set
        {
            if (_product.IsAvailableInStore != value)
            {
                _product.IsAvailableInStore = value;
            }
        }
    }

    public string ProductSizeDesc
    {
        get
        {
            return GetProductSizeDesc();
        }
    }

    public string ProductNameWithSizeDesc
    {
        get
        {
            return GetProductNameWithSizeDesc();
        }
    }

    public DateTimeOffset? CouponEndDate
    {
        get { return _couponEndDate; }
        set { SetProperty(ref _couponEndDate, value); }
    }
    public string PickedforyouOrBuyitagain
    {
        get { return _pickedforyouorbuyitagain; }
        set { SetProperty(ref _pickedforyouorbuyitagain, value); }
    }

    public bool IsPriceHold
    {
        get => _isPriceHold;
        set => SetProperty(ref _isPriceHold, value);
    }

    public bool IsValidThruAvailable
    {
        // True whenever PromoEndDate has a value, whether it comes from the model or the deal.
        get => PromoEndDate.HasValue && PromoEndDate.HasValue;
    }

    public string DealValidThru
    {
        // Fills the localized template with the end date as two-digit month and day joined by a
        // hyphen; empty when there is no end date.
        get => (PromoEndDate.HasValue && PromoEndDate.HasValue) ?
                    String.Format(_localizationService.GetString("ValidThruText", StringConstants.Res_ListLogics), PromoEndDate.Value.ToString("MM-dd")) :
                    String.Empty;
    }

    public List<CouponDealDisplay> Coupons
    {
        get { return _coupons; }
        // Also notifies IsAnyCouponAvailable and AreCouponsVisible, but does not refill
        // CouponsCollection; that happens only when AreCouponsVisible is set.
        set
        {
            SetProperty(ref _coupons, value);            
            OnPropertyChanged("IsAnyCouponAvailable");
            OnPropertyChanged("AreCouponsVisible");
        }
    }

    public bool AreCouponsVisible
    {
        get => _areCouponsVisible;
        // Clears and refills CouponsCollection every time it is set, even when the value does not
        // change.
        set
        {
            SetProperty(ref _areCouponsVisible, value);
            CouponsCollection.Clear();
            if (value)
                CouponsCollection.AddRange(this.Coupons);            
        }
    }

    #endregion

    #region Method

    private string GetProductNameWithSizeDesc()
    {
        // Appends ", size" only when a size exists, e.g. name "whole milk" and size "1 gal" give
        // "whole milk, 1 gal".
        return $"{ProductName}{(string.IsNullOrWhiteSpace(ProductSizeDesc) ? string.Empty : ", " + ProductSizeDesc)}";
    }

    /// <summary>
    /// Uses EnrichedDescription if non-blank. Otherwise it uses TagLine1, joined with a space to
    /// TagLine2 when that is present. Otherwise it uses TagLine2 alone. The result is trimmed and
    /// lower-cased, e.g. " Apple " and "Juice" give "apple juice".
    /// </summary>
    private string ConcatenateName()
    {
        if (_product == null)
        {
            return string.Empty;
        }

        string name = string.Empty;

        if (!String.IsNullOrWhiteSpace(_product.EnrichedDescription))
        {
            name = _product.EnrichedDescription.Trim();
        }
        else if (!String.IsNullOrWhiteSpace(_product.TagLine1))
        {
            name = _product.TagLine1.Trim();

            if (!String.IsNullOrWhiteSpace(_product.TagLine2))
            {
                name = name + " " + _product.TagLine2.Trim();
            }
        }
        else if (!String.IsNullOrWhiteSpace(_product.TagLine2))
        {
            name = _product.TagLine2.Trim();
        }

        return name.ToLower();
    }

    private string GetProductSizeDesc()
    {
        // A size of zero or less gives no size text.
        if (_product.RetailSize <= 0)
        {
            return string.Empty;
        }

        string sizeValue = _product.RetailSize.ToString();
        // Trailing zeros are trimmed only when the text has a '.', e.g. "12.50" becomes "12.5" and
        // "2.0" becomes "2", while "10" stays "10"; the unit follows after a space.
        return $"{(sizeValue.Contains('.') ? sizeValue.TrimEnd('0').TrimEnd('.') : sizeValue)} {_product.RetailUOM}";
    }

    /// <summary>
    /// Returns 0 when the promo price equals the regular price. Otherwise it returns the per-unit
    /// promo price if that is positive and differs from the regular price, else the promo price;
    /// e.g. regular 4, promo 3, per-unit 1.5 gives 1.5.
    /// </summary>
    private double GetPromoPrice()
    {
        if (_product.PromoPrice != _product.RegularPrice)
        {
            return (_product.PromoPricePerUnit > 0 && _product.PromoPricePerUnit != _product.RegularPrice) ? (double)_product.PromoPricePerUnit : (double)_product.PromoPrice;
        }

        return 0;
    }

    private double GetRegularPrice()
    {
        // When a multiple is set, the price is per item, e.g. 5.00 with multiple 2 gives 2.5. A
        // multiple of 0 or less returns the raw price and avoids dividing by zero.
        return (double)(_product.RegularPriceMultiple > 0 ? _product.RegularPrice / _product.RegularPriceMultiple : _product.RegularPrice);
    }

    #endregion

    #region Coupon

    public string CouponBannerImage
    {
        get
        {
            return GetCouponBannerImage();
        }
    }

    public string CouponBannerText
    {
        get
        {
            return GetCouponBannerText();
        }
    }

    private string GetCouponBannerText()
    {
        // Compares calendar dates: no end date, or one more than six days ahead, gives the generic
        // label.
        if (!CouponEndDate.HasValue || CouponEndDate.Value.Date > DateTime.Today.AddDays(6))
        {
            return "+ Coupon";
        }

        if (CouponEndDate.Value.Date > DateTime.Today.Date)
        {
            // The count includes today, e.g. an end date three days ahead gives 4 before the
            // suffix.
            return (CouponEndDate.Value.Date.Subtract(DateTime.Today.Date).TotalDays + 1).ToString() + "days left";
        }
        else if (CouponEndDate.Value.Date == DateTime.Today.Date)
        {
            return "Expires today";
        }
        else
        {
            // A past end date gives no banner text.
            return string.Empty;
        }
    }

    private string GetCouponBannerImage()
    {
        // Compares the full end timestamp, not its date, against midnight six days ahead. An end
        // date with no value, or one later than that midnight, gets the red flag; a past end date
        // gets the black one.
        if (CouponEndDate.HasValue && CouponEndDate <= DateTime.Today.AddDays(6))
        {
            return "black_coupon_flag.png";
        }
        else
        {
            return "red_coupon_flag.png";
        }
    }

    #endregion

}

public partial class ProductDisplay
{
    /// <summary>
    /// Called by the generated IsSelected setter when the value changes, including the
    /// constructor's initial assignment, and copies the checked state back into the model.
    /// </summary>
    partial void OnIsSelectedChanged(bool value)
    {
        _product.IsChecked = value;
    }
}
