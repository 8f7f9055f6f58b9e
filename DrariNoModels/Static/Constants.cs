namespace DrariNo.Models.Static;

public static class Constants
{
    public const string FavoritedItems = "FavoritedItems";
}
