/*
 * Shopping list product that can be built in three ways: empty from the default constructor, from
 * a ProductResult through the copy constructor, or as a shallow copy of itself through Clone. The
 * copy constructor fills only the catalogue, image, price and list-state fields. It leaves Id,
 * Notes, the instruction, allergy and barcode fields, Price, Coupon, Offer, DealId, IsFavorite,
 * IsAvailableInStore, CreatedBy and both dates at their defaults. Images and image lists are
 * assigned by reference, so a product shares them with its source or its clone.
 */
namespace DrariNo.Models.Lists;

/// <summary>
/// A product on a shopping list or the favourites list, as the shopping list service stores it.
/// </summary>
public class Product
{
    /// <summary>
    /// Leaves every property at its default: null references, zero numbers, false flags and
    /// DateTime.MinValue for CreatedDate.
    /// </summary>
    public Product()
    {
    }

    /// <summary>
    /// Copies the catalogue fields of a search result.
    /// </summary>
    public Product(ProductResult result)
    {
        // The result must not be null, because the first read of result.ProductId would otherwise
        // throw a NullReferenceException.
        ProductId = result.ProductId;
        ProductWDCode = result.ProductWDCode;
        TagLine1 = result.TagLine1;
        TagLine2 = result.TagLine2;
        CatDesc = result.CatDesc;
        SubcatDesc = result.SubcatDesc;
        ProductDesc = result.ProductDesc;
        PrimaryUPC = result.PrimaryUPC;
        EnrichedDescription = result.EnrichedDescription;
        POSDesc = result.POSDesc;
        Quantity = result.Quantity;
        RetailSize = result.RetailSize;
        RetailUOM = result.RetailUOM;
        SyndExtendedSize = result.SyndExtendedSize;
        SyndLongItemDescription = result.SyndLongItemDescription;
        SyndIngredients = result.SyndIngredients;
        SyndProductDetails = result.SyndProductDetails;
        SyndProductName = result.SyndProductName;
        SyndWarnings = result.SyndWarnings;
        // Images and the five image lists are assigned by reference, so changing a list through
        // either the product or the result changes it for both.
        Images = result.Images;
        FrntCntrElevImgs = result.FrntCntrElevImgs;
        FrntLftElevImgs = result.FrntLftElevImgs;
        FrntRghtElevImgs = result.FrntRghtElevImgs;
        NutriFactsLblImgs = result.NutriFactsLblImgs;
        IngredImgs = result.IngredImgs;
        FrontImage = result.FrontImage;
        FrontThumbImage = result.FrontThumbImage;
        LeftImage = result.LeftImage;
        LeftThumbImage = result.LeftThumbImage;
        RightImage = result.RightImage;
        RightThumbImage = result.RightThumbImage;
        IngredientsImage = result.IngredientsImage;
        IngredientsThumbImage = result.IngredientsThumbImage;
        NutritionalImage = result.NutritionalImage;
        NutritionalThumbImage = result.NutritionalThumbImage;
        // Prices are copied as plain values, while Price is not set here and stays null.
        RegularPrice = result.RegularPrice;
        RegularPriceMultiple = result.RegularPriceMultiple;
        PromoPrice = result.PromoPrice;
        PromoPricePerUnit = result.PromoPricePerUnit;
        PromoPriceMultiple = result.PromoPriceMultiple;
        PromoEndDate = result.PromoEndDate;
        // HasCoupons is nullable, so an unknown value (null) stays distinct from false.
        HasCoupons = result.HasCoupons;
        PriceType = result.PriceType;
        Aisle = result.Aisle;
        AisleSide = result.AisleSide;
        // IsAdhoc and IsChecked come from the result, so a new product inherits the result's list
        // state.
        IsAdhoc = result.IsAdhoc;
        IsChecked = result.IsChecked;
    }

    /// <summary>
    /// The favourite id when the product comes from the favourites list.
    /// </summary>
    public string Id { get; set; }

    public string ProductId { get; set; }

    public int ProductWDCode { get; set; }

    public string TagLine1 { get; set; }

    public string TagLine2 { get; set; }

    public string CatDesc { get; set; }

    public string SubcatDesc { get; set; }

    public string ProductDesc { get; set; }

    public string PrimaryUPC { get; set; }

    public string EnrichedDescription { get; set; }

    public string POSDesc { get; set; }

    public int Quantity { get; set; }

    public decimal RetailSize { get; set; }

    public string RetailUOM { get; set; }

    /// <summary>
    /// Notes is not filled by the copy constructor, so it stays null for products built from a
    /// search result.
    /// </summary>
    public string Notes { get; set; }

    public string SyndExtendedSize { get; set; }

    public string SyndLongItemDescription { get; set; }

    public string SyndIngredients { get; set; }

    public string SyndProductDetails { get; set; }

    public string SyndProductName { get; set; }

    public string SyndWarnings { get; set; }

    /// <summary>
    /// This field, the instruction and allergy fields below it, and ProductBarcode are also left
    /// null by the copy constructor.
    /// </summary>
    public string SyndOriginCountry { get; set; }

    public string SyndPreparationInstructions { get; set; }

    public string SyndCookingInstructions { get; set; }

    public string ThawingInstructions { get; set; }

    public string StandingTimeInstructions { get; set; }

    public string BeforeYouBegin { get; set; }

    public string DuringCooking { get; set; }

    public string AllergyInformation { get; set; }

    public string ProductBarcode { get; set; }

    /// <summary>
    /// Images maps a key to pictures of the product at several sizes, with each ProductImage's
    /// SpecId giving its size.
    /// </summary>
    public Dictionary<string, List<ProductImage>> Images { get; set; }

    public List<ProductImage> FrntCntrElevImgs { get; set; }

    public List<ProductImage> FrntLftElevImgs { get; set; }

    public List<ProductImage> FrntRghtElevImgs { get; set; }

    public List<ProductImage> NutriFactsLblImgs { get; set; }

    public List<ProductImage> IngredImgs { get; set; }

    public string FrontImage { get; set; }

    public string FrontThumbImage { get; set; }

    public string LeftImage { get; set; }

    public string LeftThumbImage { get; set; }

    public string RightImage { get; set; }

    public string RightThumbImage { get; set; }

    public string IngredientsImage { get; set; }

    public string IngredientsThumbImage { get; set; }

    public string NutritionalImage { get; set; }

    public string NutritionalThumbImage { get; set; }

    /// <summary>
    /// Price is not set by the copy constructor.
    /// </summary>
    public ProductPrice Price { get; set; }

    public decimal RegularPrice { get; set; }

    public int RegularPriceMultiple { get; set; }

    public decimal PromoPrice { get; set; }

    public decimal PromoPricePerUnit { get; set; }

    public int PromoPriceMultiple { get; set; }

    public DateTime? PromoEndDate { get; set; }

    /// <summary>
    /// PriceType holds a PriceType id; for example, 1 is PricingTypes.RegularPricing.
    /// </summary>
    public int PriceType { get; set; }

    public bool? HasCoupons { get; set; }

    /// <summary>
    /// Coupon and Offer are not copied from a search result, so they start null.
    /// </summary>
    public Coupon Coupon { get; set; }

    public Coupon Offer { get; set; }

    public string DealId { get; set; }

    public string Aisle { get; set; }

    public string AisleSide { get; set; }

    public bool IsAdhoc { get; set; }

    public bool IsChecked { get; set; }

    /// <summary>
    /// IsFavorite, IsAvailableInStore, CreatedBy and CreatedDate are not copied either, and
    /// CreatedDate stays DateTime.MinValue until it is set.
    /// </summary>
    public bool IsFavorite { get; set; }

    public bool IsAvailableInStore { get; set; }

    public string CreatedBy { get; set; }

    public DateTime CreatedDate { get; set; }

    public DateTime? UpdatedDate { get; set; }

    /// <summary>
    /// A shallow copy: lists, images and coupons are shared with this product.
    /// </summary>
    public Product Clone()
    {
        // MemberwiseClone copies each property value, so value fields and strings behave as
        // independent, but Images, the image lists, Price, Coupon and Offer are shared. Replace
        // those before editing them on a clone.
        return (Product)MemberwiseClone();
    }
}
