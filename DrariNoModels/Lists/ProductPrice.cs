namespace DrariNo.Models.Lists;

/// <summary>
/// The price block of a <see cref="Product"/>; callers only carry it along.
/// </summary>
public class ProductPrice
{
}
