namespace DrariNo.Models.Lists;

/// <summary>
/// A product as the product search returns it. Search suggestions reuse it for categories:
/// ItemType "Category" with the category in TagLine1.
/// </summary>
public class ProductResult : ProductResultBase
{
    private bool _isSelected;

    public Dictionary<string, List<ProductImage>> Images { get; set; }

    public string FrontThumbImage { get; set; }

    public string LeftThumbImage { get; set; }

    public string RightThumbImage { get; set; }

    public string IngredientsImage { get; set; }

    public string IngredientsThumbImage { get; set; }

    public string NutritionalThumbImage { get; set; }

    public string ItemType { get; set; }

    public string StoreID { get; set; }

    /// <summary>
    /// StoreID as a number, 0 when it is missing or not numeric.
    /// </summary>
    public long StoreId => long.TryParse(StoreID, out var storeId) ? storeId : 0;

    /// <summary>
    /// The name a category suggestion shows, which is its TagLine1.
    /// </summary>
    public string Name => TagLine1;

    public bool IsSelected
    {
        get => _isSelected;
        set => SetProperty(ref _isSelected, value);
    }
}
