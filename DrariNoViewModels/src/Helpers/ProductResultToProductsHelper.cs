/*
 * Turns product search results and favorites into Product models and ProductDisplay view items.
 * MapToProducts walks each result in order, reuses the matching product from the selected shopping
 * list when one exists, and otherwise builds a fresh Product through MapProductResultToProduct. It
 * then flags favorites and, for non-adhoc items, applies display flags through
 * UpdatePricingProperties. MapToProduct is an extension that builds a stamped Product and returns
 * null instead of throwing, while MapFavoriteResultToProduct builds a Product from a saved
 * favorite. The class is static and keeps no state between calls.
 */
using DrariNo.Models;
using DrariNo.Models.Lists;
using DrariNo.Services.Device;
using DrariNo.ViewModels.Lists.Support;

namespace DrariNo.ViewModels.Helpers;

public static class ProductResultToProductsHelper
{
    /// <summary>
    /// Returns one display per result, in input order, and an empty list when productResults is
    /// null; the price type, favorite and shopping list arguments may each be null and are then
    /// ignored.
    /// </summary>
    public static List<ProductDisplay> MapToProducts(List<ProductResult>? productResults, List<PriceType>? priceTypes, List<Favorite>? favorites, ShoppingList? selectedShoppingList, bool IsAlcoholPromoEligible, ILocalizationService localizationService)
    {
        var products = new List<ProductDisplay>();
        if (productResults != null)
        {
            var showCouponFlagForAlcohol = IsAlcoholPromoEligible;
            foreach (var result in productResults)
            {
                ProductDisplay? productDisplay;

                // A product already in the selected list wins over the search result, so its list
                // values rather than the result's are shown; with duplicate codes in the list, the
                // first one is used.
                Product? product = selectedShoppingList?.Products?.FirstOrDefault(x => x.ProductWDCode == result.ProductWDCode);

                if (product == null)
                {
                    product = MapProductResultToProduct(result);

                    productDisplay = new ProductDisplay(product, localizationService);
                    // Adhoc displays are rebuilt so they count as already added to the current
                    // list, even when no list product matched.
                    if (productDisplay.IsAdhoc)
                    {
                        productDisplay = new ProductDisplay(product, localizationService) { IsAddedInCurrentShoppingList = true };
                    }
                }
                else
                {
                    productDisplay = new ProductDisplay(product, localizationService) { IsAddedInCurrentShoppingList = true };
                }

                // Favorites are matched by product code; if several match, the first one's Id
                // becomes the FavoriteID.
                if (favorites?.Count > 0)
                {
                    var favoriteItems = favorites.Where(favorite => favorite.ProductWDCode == productDisplay.ProductWDCode);

                    if (favoriteItems.Any())
                    {
                        productDisplay.IsFavorite = true;

                        productDisplay.FavoriteID = favoriteItems.First().Id;
                    }
                }

                // Adhoc items skip pricing entirely and keep whatever visibility ProductDisplay
                // sets on its own.
                if (!productDisplay.IsAdhoc)
                    UpdatePricingProperties(productDisplay.Product.PriceType, productDisplay, priceTypes, showCouponFlagForAlcohol);

                // The promo end date always comes from the search result, even when the product
                // itself came from the shopping list.
                productDisplay.Product.PromoEndDate = result.PromoEndDate;

                products.Add(productDisplay);
            }
        }

        return products;
    }

    /// <summary>
    /// Stamps the creator and the local time on the new product; returns null for a null result or
    /// when mapping throws.
    /// </summary>
    public static Product? MapToProduct(this ProductResultBase result, string customerMemberId)
    {
        try
        {
            if (result != null)
            {
                var product = MapProductResultToProduct(result);
                product.CreatedBy = customerMemberId;
                product.CreatedDate = DateTime.Now;

                if (product.NutriFactsLblImgs?.Count > 0)
                {
                }

                return product;
            }
        }
        catch (Exception ex)
        {
            // The error is reported and swallowed, so callers see only the null return.
            ExceptionHandlingExtensions.TrackError(ex, null);
        }

        return null;
    }

    /// <summary>
    /// Copies the result field by field, replacing blank front, left and right image names with the
    /// "product.png" placeholder. Convert.ToInt32 turns a null code into 0 and throws on a value it
    /// cannot convert; MapToProduct catches that, but MapToProducts does not.
    /// </summary>
    private static Product MapProductResultToProduct(ProductResultBase result)
    {
        return new Product()
        {
            TagLine1 = result.TagLine1,
            TagLine2 = result.TagLine2,
            CatDesc = result.CatDesc,
            ProductDesc = result.ProductDesc,
            ProductWDCode = Convert.ToInt32(result.ProductWDCode),
            SubcatDesc = result.SubcatDesc,
            PrimaryUPC = result.PrimaryUPC,
            EnrichedDescription = result.EnrichedDescription,
            POSDesc = result.POSDesc,
            Quantity = result.Quantity,
            RetailSize = result.RetailSize,
            RetailUOM = result.RetailUOM,
            SyndExtendedSize = result.SyndExtendedSize,
            SyndLongItemDescription = result.SyndLongItemDescription,
            SyndIngredients = result.SyndIngredients,
            SyndProductDetails = result.SyndProductDetails,
            SyndProductName = result.SyndProductName,
            SyndWarnings = result.SyndWarnings,
            FrntCntrElevImgs = result.FrntCntrElevImgs,
            FrntLftElevImgs = result.FrntLftElevImgs,
            FrntRghtElevImgs = result.FrntRghtElevImgs,
            NutriFactsLblImgs = result.NutriFactsLblImgs,
            IngredImgs = result.IngredImgs,
            FrontImage = string.IsNullOrWhiteSpace(result.FrontImage) ? "product.png" : result.FrontImage,
            LeftImage = string.IsNullOrWhiteSpace(result.LeftImage) ? "product.png" : result.LeftImage,
            RightImage = string.IsNullOrWhiteSpace(result.RightImage) ? "product.png" : result.RightImage,
            NutritionalImage = result.NutritionalImage,
            PromoPrice = result.PromoPrice,
            RegularPrice = result.RegularPrice,
            PromoPriceMultiple = result.PromoPriceMultiple,
            PromoPricePerUnit = result.PromoPricePerUnit,
            RegularPriceMultiple = result.RegularPriceMultiple,
            HasCoupons = result.HasCoupons,
            PriceType = result.PriceType,
            PromoEndDate = result.PromoEndDate,
            Aisle = result.Aisle,
            AisleSide = result.AisleSide,
            IsAdhoc = result.IsAdhoc,
            ProductId = result.ProductId,
            IsChecked = result.IsChecked
        };
    }

    /// <summary>
    /// Does nothing when priceTypes is null or empty. Otherwise it looks up the entry whose Id
    /// equals pricingType and falls back to the regular pricing entry; for example, a pricingType
    /// of 7 with no entry 7 uses the regular entry's settings, and if that is missing too the else
    /// branch applies.
    /// </summary>
    public static void UpdatePricingProperties(int? pricingType, ProductDisplay productDisplay, List<PriceType>? priceTypes, bool showCouponFlagForAlcohol)
    {
        if (priceTypes?.Count > 0)
        {
            var priceType = priceTypes.FirstOrDefault(x => x.Id == pricingType) ?? priceTypes.FirstOrDefault(x => x.Id == (int)PricingTypes.RegularPricing);

            if (priceType != null)
            {
                productDisplay.IsDealAvailable = priceType.Banner;

                // A coupon shows only when the product has coupons and either its category is not
                // "alcohol" (compared case-insensitively) or the alcohol promo flag is set.
                productDisplay.IsCouponAvailable =
                    (showCouponFlagForAlcohol || !productDisplay.Category.Equals("alcohol", StringComparison.CurrentCultureIgnoreCase))
                    && productDisplay.Product?.HasCoupons == true;

                // With blank copy text the offer flags are left as they were rather than reset.
                if (!string.IsNullOrWhiteSpace(priceType.Copy))
                {
                    productDisplay.IsOfferTextVisible = true;
                    productDisplay.OfferText = priceType.Copy;
                }

                productDisplay.IsPriceVisible = !priceType.HidePrice;
                productDisplay.IsSalePriceVisible = priceType.SalesPrice;
                productDisplay.IsFullPriceVisible = priceType.FullPrice;
                // The complete price needs both flags; SalesPrice true with FullPrice false shows
                // only the sale price.
                productDisplay.IsCompletePriceVisible = priceType.SalesPrice && priceType.FullPrice;
            }
            else
            {
                // Without a usable price type, the price falls back to the full price and offer
                // text is hidden.
                productDisplay.IsPriceVisible = true;
                productDisplay.IsFullPriceVisible = true;
                productDisplay.IsOfferTextVisible = false;
            }
        }
    }

    /// <summary>
    /// Builds a list-ready Product from a saved favorite: the favorite's Id becomes ProductId,
    /// quantity is fixed at 1, the nutritional image uses the thumbnail field, and creator and date
    /// carry over from the favorite.
    /// </summary>
    public static Product MapFavoriteResultToProduct(Favorite result)
    {
        return new Product()
        {
            TagLine1 = result.TagLine1,
            TagLine2 = result.TagLine2,
            ProductId = result.Id,
            CatDesc = result.CatDesc,
            ProductDesc = result.ProductDesc,
            ProductWDCode = Convert.ToInt32(result.ProductWDCode),
            SubcatDesc = result.SubcatDesc,
            PrimaryUPC = result.PrimaryUPC,
            EnrichedDescription = result.EnrichedDescription,
            POSDesc = result.POSDesc,
            Quantity = 1,
            RetailSize = result.RetailSize,
            RetailUOM = result.RetailUOM,
            SyndExtendedSize = result.SyndExtendedSize,
            SyndLongItemDescription = result.SyndLongItemDescription,
            SyndIngredients = result.SyndIngredients,
            SyndProductDetails = result.SyndProductDetails,
            SyndProductName = result.SyndProductName,
            SyndWarnings = result.SyndWarnings,
            FrntCntrElevImgs = result.FrntCntrElevImgs,
            FrntLftElevImgs = result.FrntLftElevImgs,
            FrntRghtElevImgs = result.FrntRghtElevImgs,
            NutriFactsLblImgs = result.NutriFactsLblImgs,
            IngredImgs = result.IngredImgs,
            FrontImage = string.IsNullOrWhiteSpace(result.FrontImage) ? "product.png" : result.FrontImage,
            LeftImage = string.IsNullOrWhiteSpace(result.LeftImage) ? "product.png" : result.LeftImage,
            RightImage = string.IsNullOrWhiteSpace(result.RightImage) ? "product.png" : result.RightImage,
            NutritionalImage = result.NutritionalThumbImage,
            FrontThumbImage = result.FrontThumbImage,
            PromoPrice = result.PromoPrice,
            RegularPrice = result.RegularPrice,
            PromoPriceMultiple = result.PromoPriceMultiple,
            PromoPricePerUnit = result.PromoPricePerUnit,
            RegularPriceMultiple = result.RegularPriceMultiple,
            HasCoupons = result.HasCoupons,
            Coupon = result.Coupon,
            Offer = result.Offer,
            PriceType = result.PriceType,
            PromoEndDate = result.PromoEndDate,
            IsFavorite = result.IsFavorite,
            Aisle = result.Aisle,
            AisleSide = result.AisleSide,
            IsAvailableInStore = result.IsAvailableInStore,
            IsAdhoc = result.IsAdhoc,
            DealId = result.DealId,
            CreatedBy = result.CreatedBy,
            IngredientsImage = result.IngredientsImage,
            IngredientsThumbImage = result.IngredientsThumbImage,
            CreatedDate = result.CreatedDate
        };
    }
}
