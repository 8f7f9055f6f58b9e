/*
 * Names the kinds of update message sent about favorited items.
 */
namespace DrariNo.ViewModels.Messages
{
    public enum UpdateFavoritedItemsMessageTypes
    {
        NavigateToFilterAndSort,
        AddFavoritesList,
        RemoveFavoritesList,
    }
}
