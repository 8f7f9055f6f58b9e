/*
 * Response wrapper listing complementary products as product search results.
 */
namespace DrariNo.Models.Lists.ProductDetails;

public class ComplementaryProductsResult
{
    public List<ProductResult> ComplementaryProducts { get; set; }
}
