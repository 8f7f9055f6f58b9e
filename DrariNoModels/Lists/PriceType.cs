namespace DrariNo.Models.Lists;

/// <summary>
/// How products of one pricing type are shown: which prices, the deal banner and offer text.
/// </summary>
public class PriceType
{
    public int Id { get; set; }

    public bool Banner { get; set; }

    public string Copy { get; set; }

    public bool HidePrice { get; set; }

    public bool SalesPrice { get; set; }

    public bool FullPrice { get; set; }
}
