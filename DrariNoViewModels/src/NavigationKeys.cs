/*
 * Holds the string keys that name navigation destinations, grouped by app area in nested static
 * classes so callers write NavigationKeys.Area.Name instead of raw text. Each key is a static
 * get-only auto-property whose initializer runs once with its type, so the value cannot be
 * reassigned at run time. Because these are properties rather than const fields, they cannot
 * appear in switch case labels or attribute arguments; compare them with equality checks instead.
 */
namespace DrariNo.ViewModels
{
    public static class NavigationKeys
    {
        /// <summary>
        /// In several keys the value text differs from the property name: Selected holds
        /// "SelectedAd", and BogoDetail drops the Ad prefix that the other values carry. Any lookup
        /// by string sees only the value text.
        /// </summary>
        public static class Ad
        {
            public static string Landing { get; } = "AdLanding";
            public static string DealDetail { get; } = "AdDealDetail";
            public static string Selected { get; } = "SelectedAd";
            public static string All { get; } = "AdAll";
            public static string AllBogos { get; } = "AdAllBogos";
            public static string BogoDetail { get; } = "BogoDetail";
            public static string AdTutorial { get; } = "AdTutorial";
        }
        public static class Coupons
        {
            /// <summary>
            /// The value is "AllCouponsLanding", not "CouponsLanding"; renaming the property leaves
            /// the key unchanged, while editing the text changes it.
            /// </summary>
            public static string Landing { get; } = "AllCouponsLanding";
            public static string CouponDetail { get; } = "CouponDetail";
        }
        public static class Home
        {
            public static string Landing { get; } = "HomeLanding";
        }
        public static class NewToMyStore
        {
            public static string Landing { get; } = "NewToMyStoreLanding";
        }
        public static class BuyItAgain
        {
            public static string Landing { get; } = "BuyItAgainLanding";
        }
        public static class Onboarding
        {
            /// <summary>
            /// The value names an enrollment view, so a text search for the group name will not
            /// find it.
            /// </summary>
            public static string FirstCoupon { get; } = "EnrollmentFirstCouponView";
        }
        public static class PickedForYouDeals
        {
            public static string Landing { get; } = "PickedForYouDealsLanding";
        }
        public static class ProductDetail
        {
            public static string Landing { get; } = "ProductDetailLanding";
            public static string Summary { get; } = "ProductDetailSummary";
        }
        /// <summary>
        /// This group holds more keys than any other; dialog and drawer keys share the Dialog
        /// prefix in both the property name and the value.
        /// </summary>
        public static class Lists
        {
            public static string Landing { get; } = "ListsLanding";
            public static string ListDetail { get; } = "ListsDetail";
            public static string DialogAddSingleItem { get; } = "DialogAddSingleItem";
            public static string DialogAddMultipleItems { get; } = "DialogAddMultipleItems";
            public static string DialogAddToListDrawer { get; } = "DialogAddToListDrawer";
            public static string DialogManageDrawer { get; } = "DialogManageDrawer";
            public static string DialogManageFavoritesDrawer { get; } = "DialogManageFavoritesDrawer";
            public static string DialogCreateShoppingList { get; } = "DialogCreateShoppingList";
            public static string ShoppingListFilterAndSort { get; } = "ShoppingListFilterAndSort";
            public static string DialogDeleteShoppingList { get; } = "DialogDeleteShoppingList";
            public static string DialogRenameShoppingList { get; } = "DialogRenameShoppingList";
            public static string DialogRemoveCheckedItems { get; } = "DialogRemoveCheckedItems";
            public static string StarterSeeAll { get; } = "ListStarterSeeAll";
            /// <summary>
            /// StarterDetail ("ListStarterDetail") and ListStartersDetail ("ListStartersDetail")
            /// differ only by a plural s, so both texts must stay distinct for a string lookup to
            /// tell them apart.
            /// </summary>
            public static string StarterDetail { get; } = "ListStarterDetail";
            public static string ListFavoritedItems { get; } = "ListFavoritedItems";
            public static string ListStarters { get; } = "ListStarters";
            public static string ListStartersDetail { get; } = "ListStartersDetail";
            public static string ListTutorial { get; } = "ListTutorial";
        }
        /// <summary>
        /// Several values here differ from their property names: UpdateProfileInfo is
        /// "UpdateProfile", PointsHistory is "PointHistory" and MyReceipts is "MyReceipt".
        /// </summary>
        public static class More
        {
            public static string Landing { get; } = "MoreLanding";
            public static string MyProfile { get; } = "MyProfile";
            public static string UpdateProfileInfo { get; } = "UpdateProfile";
            public static string PointsHistory { get; } = "PointHistory";
            public static string ManageAccount { get; } = "ManageAccount";
            public static string DeleteAccount { get; } = "DeleteAccount";
            public static string AccountDeletion { get; } = "AccountDeletion";
            public static string Legal { get; } = "Legal";
            public static string NativeBrowser { get; } = "NativeBrowser";
            public static string MyReceipts { get; } = "MyReceipt";
            public static string ReceiptDetail { get; } = "ReceiptDetail";
            public static string EReceiptAddToShopping { get; } = "EReceiptAddToShopping";
            public static string MyPreference { get; } = "MyPreference";
            public static string Diagnostics { get; } = "Diagnostics";
        }
        public static class Rewards
        {
            public static string Landing { get; } = "RewardsLanding";
            public static string MyClippedSavings { get; } = "MyClippedSavings";
            /// <summary>
            /// The value is "SortByPage" and carries no Rewards prefix.
            /// </summary>
            public static string SortBy { get; } = "SortByPage";
            public static string RewardsTutorial { get; } = "RewardsTutorial";
        }
        public static class ShoppingLists
        {
            public static string ChooseShoppingList { get; } = "ChooseShoppingList";
            /// <summary>
            /// This holds the same text as Recipes.RecipeAddToShoppingList, so both properties name
            /// one destination; changing only one of the two values would split them into separate
            /// keys.
            /// </summary>
            public static string RecipeAddToShoppingList { get; } = "RecipeAddToShoppingList";
        }
        public static class Help
        {
            public static string Landing { get; } = "HelpLanding";
            /// <summary>
            /// The value is singular ("HelpReward") even though the property is plural.
            /// </summary>
            public static string Rewards { get; } = "HelpReward";
            public static string RewardsFaq { get; } = "RewardsFaq";
            public static string Digital { get; } = "HelpDigital";
        }
        public static class Store
        {
            /// <summary>
            /// The value "StoreLocatorLanding" does not match the property name SelectStore.
            /// </summary>
            public static string SelectStore { get; } = "StoreLocatorLanding";
            public static string StoreMapPin { get; } = "StoreMapPin";
            public static string StoreDetails { get; } = "StoreDetails";
        }
        public static class Dialogs
        {
            public static string LeavingAppDialog { get; } = "LeavingAppDialog";
            public static string EnableReceiptsDialog { get; } = "EnableReceiptsDialog";
            public static string FindYourStoreDialog { get; } = "FindYourStoreDialog";
            public static string SelectFavoriteStore { get; } = "SelectFavoriteStore";
            public static string ForceUpdateApplication { get; } = "ForceUpdateApplication";
            public static string RecommendUpdateApplication { get; } = "RecommendUpdateApplication";
            public static string AddNote { get; } = "AddNote";
            public static string PercentBackOffersTutorial { get; } = "PercentBackOffersTutorial";
        }
        public static class Recipes
        {
            public static string Details { get; } = "SingleRecipeDetail";
            public static string Landing { get; } = "RecipesLanding";
            public static string RecipeCategory { get; } = "RecipeCategory";
            public static string RecipeCategoryFilter { get; } = "RecipeCategoryFilter";
            public static string RecipeCategorySort { get; } = "RecipeCategorySort";
            /// <summary>
            /// This shares its text with ShoppingLists.RecipeAddToShoppingList.
            /// </summary>
            public static string RecipeAddToShoppingList { get; } = "RecipeAddToShoppingList";
        }
        public static class Search
        {
            public static string BarcodeScanner { get; } = "BarcodeScanner";
            public static string SearchPage { get; } = "SearchPage";
            public static string SearchFilterPage { get; } = "SearchFilterPage";
        }
        /// <summary>
        /// These values are bare words without an area prefix, such as "Location" and "Failed", so
        /// a new key elsewhere with the same text would make the two indistinguishable by string.
        /// </summary>
        public static class Flybuy
        {
            public static string CarDescription { get; } = "CarDescription";
            public static string Pickup { get; } = "Pickup";
            public static string Parked { get; } = "Parked";
            public static string OrderComplete { get; } = "OrderComplete";
            public static string Location { get; } = "Location";
            public static string Failed { get; } = "Failed";
        }
        public static class Notifications
        {
            /// <summary>
            /// Notification entry points use their own keys, which are distinct from Home.Landing
            /// and Ad.Landing.
            /// </summary>
            public static string Home { get; } = "HomeNotification";
            public static string Ad { get; } = "AdNotification";
        }
        public static class Errors
        {
            /// <summary>
            /// The value "NoInternetConnection" is longer than the property name NoInternet.
            /// </summary>
            public static string NoInternet { get; } = "NoInternetConnection";
        }
    }
}
