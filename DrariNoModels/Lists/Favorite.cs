namespace DrariNo.Models.Lists;

/// <summary>
/// A product on the member's favourites list; Id is the favourite id used to remove it.
/// </summary>
public class Favorite : ProductResultBase
{
    public string Id { get; set; }

    public string FrontThumbImage { get; set; }

    public string IngredientsImage { get; set; }

    public string IngredientsThumbImage { get; set; }

    public string NutritionalThumbImage { get; set; }

    public Coupon Coupon { get; set; }

    public Coupon Offer { get; set; }

    public string DealId { get; set; }

    public bool IsFavorite { get; set; }

    public bool IsAvailableInStore { get; set; }

    public string CreatedBy { get; set; }

    public DateTime CreatedDate { get; set; }
}
