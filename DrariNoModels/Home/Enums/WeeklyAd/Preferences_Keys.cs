namespace DrariNo.Models.Home.Enums.WeeklyAd;

/// <summary>
/// Preference keys of the weekly ad flyer chosen from the store view.
/// </summary>
public static class Preferences_Keys
{
    public const string StoreViewSelectedFlyerStoreId = "StoreViewSelectedFlyerStoreId";

    public const string StoreViewSelectedFlyerLanguageId = "StoreViewSelectedFlyerLanguageId";
}
