namespace DrariNo.Models.Lists.ProductDetails;

/// <summary>
/// One page of a product search or product details call.
/// </summary>
public class PagedProductSearchResult
{
    public List<ProductResult> Result { get; set; }
}
