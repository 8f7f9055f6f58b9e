/*
 * Kinds of horizontal scroll cards, from home sections to aisle and recipe entries.
 */
namespace DrariNo.Models.Home;

public enum HorizontalScrollViewItemType
{
    HomeCoupon,
    HomePickedForYou,
    HomeNewToMyStore,
    HomeBuyItAgain,
    AisleLocation,
    Recipe,
    RecipeCategory
}
