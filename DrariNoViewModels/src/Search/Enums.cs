namespace DrariNo.ViewModels.Search
{
    /// <summary>
    /// Unknown is 0, so an unset barcode type reads as Unknown rather than a concrete kind.
    /// </summary>
    public enum BarcodeTypes
    {
        Unknown,
        QrCode,
        FlatCode,
        Coupon = QrCode,
        UPC = FlatCode
    }
    /// <summary>
    /// The value is the count passed to StartIsLoading/StopIsLoading.
    /// </summary>
    public enum LoadDataObjects
    {
        PageInitialization = 1
    }

    public enum SearchStates
    {
        RecentSearches,
        SearchSuggestions,
        SearchSuggestionsEmpty,
        ProductSearchResults
    }
}
