namespace DrariNo.Models.Lists;

/// <summary>
/// One entry of the favourites strip on the lists landing page.
/// </summary>
public class FavoriteDisplay
{
    public FavoriteDisplay(Favorite favorite)
    {
        Favorite = favorite;
    }

    public Favorite Favorite { get; }
}
