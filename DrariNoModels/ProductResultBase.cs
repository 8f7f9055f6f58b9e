/*
 * Holds a product's catalogue text, image lists, prices and aisle position as plain settable
 * properties. The class inherits ObservableObject, but these auto-property setters raise no change
 * notification. A view bound to them is therefore not told when a value changes after binding.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using DrariNo.Models.Lists;

namespace DrariNo.Models;

/// <summary>
/// The catalogue fields a product search result carries, shared by the result types that are
/// mapped to a shopping list <see cref="DrariNo.Models.Lists.Product"/>.
/// </summary>
public class ProductResultBase : ObservableObject
{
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

    public string SyndExtendedSize { get; set; }

    public string SyndLongItemDescription { get; set; }

    public string SyndIngredients { get; set; }

    public string SyndProductDetails { get; set; }

    public string SyndProductName { get; set; }

    public string SyndWarnings { get; set; }

    public List<ProductImage> FrntCntrElevImgs { get; set; }

    public List<ProductImage> FrntLftElevImgs { get; set; }

    public List<ProductImage> FrntRghtElevImgs { get; set; }

    public List<ProductImage> NutriFactsLblImgs { get; set; }

    public List<ProductImage> IngredImgs { get; set; }

    public string FrontImage { get; set; }

    public string LeftImage { get; set; }

    public string RightImage { get; set; }

    public string NutritionalImage { get; set; }

    public decimal RegularPrice { get; set; }

    public int RegularPriceMultiple { get; set; }

    public decimal PromoPrice { get; set; }

    public decimal PromoPricePerUnit { get; set; }

    public int PromoPriceMultiple { get; set; }

    /// <summary>
    /// This is nullable, so a result without a promotion end date keeps null instead of a default
    /// date.
    /// </summary>
    public DateTime? PromoEndDate { get; set; }

    /// <summary>
    /// This is nullable, so null is kept apart from false when the source gives no coupon flag.
    /// </summary>
    public bool? HasCoupons { get; set; }

    public int PriceType { get; set; }

    public string Aisle { get; set; }

    public string AisleSide { get; set; }

    public bool IsAdhoc { get; set; }

    /// <summary>
    /// This is a plain auto-property like the rest, so checking or unchecking it raises no
    /// PropertyChanged by itself.
    /// </summary>
    public bool IsChecked { get; set; }
}
