/*
 * Names the ways favorited list items can be sorted, such as by aisle.
 */
namespace DrariNo.ViewModels.Lists.Support
{
    public enum SortFavoriteItems
    {
        Aisle,
        Category,
        Name,
        RecentlyAdded
    }
}
