/*
 * Pages a user's e-receipts into a bindable list and opens a receipt's details. A refresh clears
 * everything and fetches the first page without a token; a load-more sends the stored continuation
 * token and appends the next page. Raw receipts accumulate in _receiptsList for later detail
 * lookups, while each page is mapped into ReceiptDisplay rows. _isReceiptBusy keeps loads from
 * overlapping: it is set by SetInitial or LoadMoreReceiptsAsync and cleared only at the end of
 * GetMyReceiptsAsync.
 */
namespace DrariNo.ViewModels.More;

/// <summary>
/// View model for the My Receipts page.
/// </summary>
public partial class MyReceiptsViewModel : ListViewModelBase
{
    private readonly ILocalizationService _localizationService;
    private readonly IReceiptsService _receiptsService;
    private readonly ISettingsService _settingsService;
    private readonly IConfigurationService _configurationService;
    /// <summary>
    /// Token returned with the last page; empty means the service reported no further page.
    /// </summary>
    internal string _continuationToken = string.Empty;
    internal bool _areAllReceiptsLoaded = false;
    internal bool _isLoadingMoreReceipts = false;
    internal bool _isReceiptBusy = false;
    /// <summary>
    /// Every raw receipt loaded since the last refresh, kept so ReceiptDetail can find receipts by
    /// transaction id.
    /// </summary>
    internal readonly List<Receipt> _receiptsList = [];
    /// <summary>
    /// Display rows for the current page only; cleared before each fetch so AddRange appends just
    /// the new page.
    /// </summary>
    internal readonly List<ReceiptDisplay> _allReceipts = [];

    /// <summary>
    /// Gets the receipts shown on the page.
    /// </summary>
    public ObservableCollection<ReceiptDisplay> ReceiptsCollection { get; } = new ObservableCollection<ReceiptDisplay>();

    [ObservableProperty]
    public bool _isMoreReceiptsLoading = false;

    [ObservableProperty]
    public bool _isReceiptsAvailable = false;

    /// <summary>
    /// Initializes a new instance of the <see cref="MyReceiptsViewModel" /> class.
    /// </summary>
    /// <param name="navigationService">The navigation service.</param>
    /// <param name="configurationService">The configuration service.</param>
    /// <param name="dynatraceService">The dynatrace service.</param>
    public MyReceiptsViewModel(INavigationService navigationService, IConfigurationService configurationService, IDynatraceService dynatraceService, ILocalizationService localizationService, IReceiptsService receiptsService, ISettingsService settingsService) : base(navigationService, configurationService, dynatraceService)
    {
        _localizationService = localizationService;
        _receiptsService = receiptsService;
        _settingsService = settingsService;
        _configurationService = configurationService;
        Title = _localizationService.GetString("MyReceipts");

        // Placeholder rows show until SetInitial clears the collection at the start of the first
        // load.
        GetSkeleton();

        // Starts the first-page load without awaiting it, so the constructor returns while the
        // fetch runs.
        RefreshReceiptsAsync().ConfigureAwait(false);
    }

    /// <summary>
    /// Refreshes the receipts.
    /// </summary>
    [RelayCommand]
    private async Task RefreshReceiptsAsync()
    {
        // SetInitial returns false while another load holds the busy flag, so the refresh is
        // skipped rather than queued.
        if (SetInitial())
        {
            await GetMyReceiptsAsync();
        }
    }

    /// <summary>
    /// Loads the more receipts.
    /// </summary>
    /// <returns></returns>
    [RelayCommand]
    public async Task LoadMoreReceiptsAsync()
    {
        // More pages load only while a continuation token remains and no other load holds the busy
        // flag.
        if (!_areAllReceiptsLoaded && !_isReceiptBusy)
        {
            _isReceiptBusy = true;
            // Makes GetAllEReceipts attach the continuation token, so the next page is fetched
            // rather than the first.
            _isLoadingMoreReceipts = true;
            await GetMyReceiptsAsync();
            _isLoadingMoreReceipts = false;
        }
    }

    /// <summary>
    /// Receipts the detail.
    /// </summary>
    /// <param name="transactionId">The transaction identifier.</param>
    /// <returns></returns>
    [RelayCommand]
    public async Task ReceiptDetail(string transactionId)
    {
        string receiptDetails = await _receiptsService.EReceiptDetails(new ReceiptDetailRequest() { TransactionId = transactionId });

        // The match comes from receipts already loaded, so a receipt from an unloaded page yields
        // an empty list.
        List<Receipt> receiptsList = _receiptsList.Where(x => x.TransactionId == transactionId).ToList();

        // Navigation and analytics happen only when the service returned non-empty details.
        if (!string.IsNullOrEmpty(receiptDetails))
        {
            if (receiptsList?.FirstOrDefault()?.RetailerSpecific?.ItemsSold != null)
            {
                this.SendReceiptDetailsAnalytics(receiptsList?.FirstOrDefault()?.RetailerSpecific?.ItemsSold ?? string.Empty);
            }

            GetReceiptDetail parameters = new(receiptDetails, receiptsList);

            await NavigateTo(NavigationKeys.More.ReceiptDetail, parameters);
        }
    }

    [RelayCommand]
    private async Task GoToLegal()
    {
        await NavigateTo(NavigationKeys.More.Legal);
    }

    internal void GetSkeleton()
    {
        const string saleDetailsPlaceholder = "xxxxxxxxxxxxx";

        var skeletonReceipt = new ReceiptDisplay
        {
            ReceiptDateTime = saleDetailsPlaceholder,
            BusinessUnit = saleDetailsPlaceholder + "xxxx",
            GrossAmount = saleDetailsPlaceholder,
            EarnedPoints = saleDetailsPlaceholder,
            PurchasedCount = saleDetailsPlaceholder,
            IsBusy = true
        };

        ReceiptsCollection.Clear();
        // All 7 entries reference one shared placeholder instance with IsBusy set.
        ReceiptsCollection.AddRange(Enumerable.Repeat(skeletonReceipt, 7));
        IsBusy = true;
    }

    internal async Task GetMyReceiptsAsync()
    {
        StartIsRefreshing();

        _allReceipts.Clear();

        EReceipts myReceipts = await GetAllEReceipts();

        // A null Receipts list also enters this branch, because null != 0, and GetEReceipts then
        // returns without changing any state.
        if (myReceipts != null && myReceipts.Receipts?.Count != 0)
        {
            GetEReceipts(myReceipts);
        }
        else
        {
            // An empty or null response ends paging and marks receipts as unavailable.
            _areAllReceiptsLoaded = true;

            IsReceiptsAvailable = false;
        }

        _isReceiptBusy = false;
        StopIsRefreshing();
    }

    internal bool SetInitial()
    {
        if (_isReceiptBusy)
            return false;

        _isReceiptBusy = true;
        IsMoreReceiptsLoading = true;

        IsReceiptsAvailable = true;

        ReceiptsCollection.Clear();
        _receiptsList.Clear();

        return true;
    }

    /// <summary>
    /// Builds the list request from the stored account number and the configured chain id;
    /// int.Parse throws if that id is not numeric.
    /// </summary>
    internal async Task<EReceipts> GetAllEReceipts()
    {
        ReceiptDetailRequest request = new()
        {
            PrimaryAccountNumber = _settingsService.CRCNumber,
            ChainId = int.Parse(_configurationService.B2C.ChainId),
            Ecommerce = true
        };

        if (_isLoadingMoreReceipts)
        {
            request.ContinuationToken = _continuationToken;
        }

        return await _receiptsService.ListAllEReceipts(request);
    }

    internal void GetEReceipts(EReceipts myReceipts)
    {
        if (myReceipts?.Receipts == default)
            return;

        _receiptsList.AddRange(myReceipts.Receipts);

        _continuationToken = myReceipts.ContinuationToken ?? string.Empty;

        foreach (var receipt in myReceipts.Receipts)
        {
            ReceiptDisplay eReceipt = new();

            // A receipt counts as online when its e-commerce channel id is present and is not
            // "-1".
            bool isOnlineTransaction = !string.IsNullOrEmpty(receipt.RetailerSpecific?.ECommerceChannelId) && receipt.RetailerSpecific?.ECommerceChannelId != "-1";

            string street;

            int firstSpaceIndex;

            SetReceiptValues(receipt, eReceipt, out street, out firstSpaceIndex);

            CheckOnlineOrOfflineTransaction(receipt, eReceipt, isOnlineTransaction, street, firstSpaceIndex);

            eReceipt.PurchasedCount = (receipt.RetailerSpecific?.ItemsSold ?? "0") + " " + _localizationService.GetString("ReceiptsItems");

            string totalPoints = GetTotalPoints(receipt);

            eReceipt.EarnedPoints = totalPoints + " " + _localizationService.GetString("ReceiptsPagePointsEarned");

            eReceipt.UserTransactionDetails = $"{eReceipt.GrossAmount} • {eReceipt.PurchasedCount} • {eReceipt.EarnedPoints}";

            _allReceipts.Add(eReceipt);
        }

        ReceiptsCollection.AddRange(_allReceipts);

        // Paging ends once a page arrives without a continuation token.
        _areAllReceiptsLoaded = string.IsNullOrEmpty(_continuationToken);
    }

    internal void SetReceiptValues(Receipt receipt, ReceiptDisplay eReceipt, out string street, out int firstSpaceIndex)
    {
        // Upper-casing turns the time part into forms such as "3:05 PM", which then follows the
        // date and the localized "at" word.
        string dateTimeString = receipt.TransactionDateTime.ToString("h:mm tt").ToUpper();

        eReceipt.ReceiptDateTime = $"{receipt.TransactionDateTime:MM/dd/yyyy} {_localizationService.GetString("PointsHistoryAt")} {dateTimeString}";

        street = receipt.BusinessUnit?.Address?.Line?.FirstOrDefault();

        // Gives -1 when the street has no space or is null.
        firstSpaceIndex = street?.IndexOf(' ') ?? -1;

        eReceipt.TransactionId = receipt.TransactionId;
    }

    internal void CheckOnlineOrOfflineTransaction(Receipt receipt, ReceiptDisplay eReceipt, bool isOnlineTransaction, string street, int firstSpaceIndex)
    {
        string store = SetStore(receipt.BusinessUnit?.Banner, isOnlineTransaction);

        // For in-store receipts the text up to the first space is dropped, so "123 Main St" (index
        // 3) gives "Main St"; with no space, -1 + 1 = 0 keeps the whole street.
        string typeOrder = !isOnlineTransaction ? $"{_localizationService.GetString("PointsHistoryAt")} {street?[(firstSpaceIndex + 1)..]}" : _localizationService.GetString("OnlineOrder");

        eReceipt.BusinessUnit = store + " " + typeOrder;

        if (!isOnlineTransaction)
        {
            // Only in-store receipts get a gross amount, formatted as currency for the current
            // culture.
            eReceipt.GrossAmount = $"{receipt.Totals?.Grand:C}";
        }
    }

    internal static string GetTotalPoints(Receipt receipt)
    {
        string basePointsValue = receipt.RetailerSpecific?.Rewards?.BasePoints;
        string bonusPointsValue = receipt.RetailerSpecific?.Rewards?.BonusPoints;

        // When both values parse, the sum is returned, so "120" and "30" give "150".
        if (int.TryParse(basePointsValue, out int basePoints) && int.TryParse(bonusPointsValue, out int bonusPoints))
        {
            return (basePoints + bonusPoints).ToString();
        }

        // Otherwise falls back to the base string if non-empty, then the bonus string, then "0";
        // base "120" with no bonus gives "120".
        return !string.IsNullOrEmpty(basePointsValue) ? basePointsValue : !string.IsNullOrEmpty(bonusPointsValue) ? bonusPointsValue : "0";
    }

    internal string SetStore(string store, bool isOnlineTrx)
    {
        string eStore = _localizationService.GetString("UnknownStoreEComm");
        string localStore = _localizationService.GetString("UnknownStore");

        if (string.IsNullOrEmpty(store))
        {
            return isOnlineTrx ? eStore : localStore;
        }

        // The banner is lower-cased to form a localization key, with "Ecomm" added for online
        // orders, so a banner of "Shop" becomes "shopEcomm".
        string localizedStore = isOnlineTrx ? store.ToLower() + "Ecomm" : store.ToLower();

        // The matching unknown-store text is passed as the second argument of the lookup.
        return _localizationService.GetString(localizedStore, isOnlineTrx ? eStore : localStore);
    }
}
