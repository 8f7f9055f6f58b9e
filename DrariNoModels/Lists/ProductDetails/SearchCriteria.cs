namespace DrariNo.Models.Lists.ProductDetails;

/// <summary>
/// The body of the product details call: the UPCs to look up in one store.
/// </summary>
public class SearchCriteria
{
    public List<string> UPCs { get; set; }

    public int StoreID { get; set; }

    public int Page { get; set; }

    public int PageSize { get; set; }
}
