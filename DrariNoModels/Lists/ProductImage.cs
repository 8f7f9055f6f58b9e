namespace DrariNo.Models.Lists;

/// <summary>
/// One picture of a product at one size; SpecId tells the size (1 full, 6 small thumbnail).
/// </summary>
public class ProductImage
{
    public int SpecId { get; set; }

    public string URL { get; set; }
}
