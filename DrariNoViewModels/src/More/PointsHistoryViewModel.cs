/*
 * Loads a wallet's points transactions page by page through IEagleEyeService and turns each one
 * into a display row for a bound list. The constructor and refreshes start at offset 0, and the
 * load-more command moves the offset on by 20 and appends. For each page,
 * GetWalletTransactionsAsync raises busy flags and fetches. It converts every nonzero entry
 * through GetEarnedPoints, GetTransactionDetails and GetTransactionDeatilsCode, then
 * GetWalletTransactionsResult appends the rows and decides whether more pages remain.
 * IsBusyPointsHistoryPage stops a second fetch from starting while one runs, and _count carries
 * hidden entries across pages so the end of the list can be found.
 */
using System.Collections.ObjectModel;
using System.Globalization;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrariNo.Models.More;
using DrariNo.Services.Api.More;
using DrariNo.Services.Api.More.Model;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;

namespace DrariNo.ViewModels.More
{
    public partial class PointsHistoryViewModel : ListViewModelBase
    {
        #region Fields

        private readonly ILocalizationService _localizationService;
        private readonly ISettingsService _settingsService;
        private readonly IEagleEyeService _eagleEyeService;
        /// <summary>
        /// Offset of the latest page requested; only a refresh puts it back to 0.
        /// </summary>
        private int _offset;
        /// <summary>
        /// Counts entries fetched but never shown (zero-value and EXPIRY), summed over every page
        /// since the last refresh.
        /// </summary>
        private int _count;
        private const string _singleSpace = " ";

        [ObservableProperty]
        private bool _isMorePointsLoading;

        [ObservableProperty]
        private bool _isBusyPointsHistoryPage;

        [ObservableProperty]
        private bool _IsRefreshing;

        /// <summary>
        /// Set once Total less _count no longer exceeds the rows shown; LoadMorePointsAsync then
        /// does nothing until a refresh clears it.
        /// </summary>
        private bool isAllPointsLoaded = false;

        #endregion

        #region

        /// <summary>
        /// Per-page buffer of rows to show; SetInitialData clears it at the start of every fetch,
        /// so it never holds more than one page.
        /// </summary>
        internal List<TransactionWithPoints> UserTransactionWithPoint { get; } =
            [];

        /// <summary>
        /// Also cleared per page, then filled from UserTransactionWithPoint and copied into
        /// TransactionItems.
        /// </summary>
        internal List<TransactionWithPoints> AllPoints { get; } = [];
        public ObservableCollection<TransactionWithPoints> TransactionItems { get; } = [];

        #endregion

        #region Constructors

        public PointsHistoryViewModel(
            INavigationService navigationService,
            IConfigurationService configurationService,
            IDynatraceService dynatraceService,
            ILocalizationService localizationService,
            ISettingsService settingsService,
            IEagleEyeService eagleEyeService
        )
            : base(navigationService, configurationService, dynatraceService)
        {
            _localizationService = localizationService;
            _settingsService = settingsService;
            _eagleEyeService = eagleEyeService;

            Title = _localizationService.GetString("PointsHistory", "More Features");

            // Refresh is async void, so the constructor returns before the first page arrives.
            Refresh();
        }

        #endregion

        [ObservableProperty]
        private bool _isPointsHistoryAvailable = true;

        public string UpdatedTimeText
        {
            get
            {
                // Built anew on each read. The date uses invariant MM/dd/yyyy and the time uses
                // the current culture's format with its AM/PM designator; both are padded with
                // spaces and fill the placeholders of the localized format string.
                return string.Format(
                    _localizationService.GetString("PointsHistoryAsOf", ""),
                    DateTime.Now.ToString(" MM/dd/yyyy ", CultureInfo.InvariantCulture),
                    DateTime.Now.ToString(" hh:mm tt")
                );
            }
        }

        #region Commands

        [RelayCommand]
        private async Task LoadMorePointsAsync()
        {
            if (!isAllPointsLoaded)
            {
                if (!IsBusyPointsHistoryPage)
                {
                    // The offset moves before the fetch, so with pages of 20 the calls ask for
                    // offsets 20, 40, 60 and so on.
                    _offset = _offset + 20;
                    await GetWalletTransactionsAsync(_offset, 20, false);
                }
            }
        }

        #endregion

        #region Methods

        private async void Refresh()
        {
            await RefreshListAsync();
        }

        /// <summary>
        /// Puts paging state back to the start and reloads the first page with refresh true, which
        /// skips the placeholder rows; any exception is swallowed and IsRefreshing ends false.
        /// </summary>
        protected override async Task RefreshListInternalAsync()
        {
            try
            {
                IsRefreshing = false;
                _offset = 0;
                isAllPointsLoaded = false;
                _count = 0;
                await GetWalletTransactionsAsync(0, 20, true);
            }
            catch (Exception) { }
            finally
            {
                IsRefreshing = false;
            }
        }

        /// <summary>
        /// Shows seven placeholder rows, all the same instance with IsBusy set, and raises the view
        /// model's IsBusy until ResetTheProperties lowers it after the fetch.
        /// </summary>
        internal void GetSkeleton()
        {
            var UserTransactionWithPointSkelton = new List<TransactionWithPoints>();
            var transactionWithPointsSkeleton = new TransactionWithPoints()
            {
                StrEarnedPoints = string.Empty,
                TransDetails = string.Empty,
                Expires = string.Empty,
                IsBusy = true,
            };
            for (int i = 0; i < 7; i++)
            {
                UserTransactionWithPointSkelton.Add(transactionWithPointsSkeleton);
            }

            TransactionItems.Clear();
            TransactionItems.AddRange(UserTransactionWithPointSkelton);
            IsBusy = true;
        }

        internal async Task GetWalletTransactionsAsync(
            int offset = 0,
            int size = 20,
            bool refresh = false
        )
        {
            // Drops the call while a page is already loading; load-more and refresh both come
            // through here.
            if (IsBusyPointsHistoryPage)
                return;
            double earnedPoint;
            int transactionCount;
            int zeroPointCount;
            SetInitialData(out earnedPoint, out transactionCount, out zeroPointCount);
            IfOffSetZero(offset, refresh);
            WalletTransactions walletTransactions = await GetWalletTransactionsDeatils(
                offset,
                size
            );
            // A missing response or an empty result list takes the else branch.
            if (walletTransactions?.Results?.Count > 0)
            {
                // The first page replaces the rows shown (a refresh, or the placeholder rows).
                if (offset == 0)
                    TransactionItems.Clear();
                foreach (
                    WalletTransactionsResult transaction in walletTransactions.Results
                )
                {
                    TransactionWithPoints transactionWithPoints = GetTransactionWithPoints(
                        transaction
                    );
                    SetDataTransactionWithPoints(
                        ref earnedPoint,
                        ref transactionCount,
                        ref zeroPointCount,
                        transaction,
                        transactionWithPoints
                    );
                }
                GetWalletTransactionsResult(zeroPointCount, walletTransactions);
            }
            else
            {
                // Emptying here also removes rows from earlier pages, and history is marked
                // unavailable.
                TransactionItems.Clear();
                IsPointsHistoryAvailable = false;
            }
            // Lowers the busy flags so the next page or refresh can run.
            ResetTheProperties();
        }

        /// <summary>
        /// Starts each fetch: clears the per-page buffers, raises the busy and loading flags,
        /// assumes history is available until shown otherwise, and zeroes the running totals.
        /// </summary>
        internal void SetInitialData(
            out double earnedPoint,
            out int transactionCount,
            out int zeroPointCount
        )
        {
            UserTransactionWithPoint.Clear();
            AllPoints.Clear();
            IsBusyPointsHistoryPage = true;
            IsMorePointsLoading = true;
            IsPointsHistoryAvailable = true;
            earnedPoint = 0;
            transactionCount = 0;
            zeroPointCount = 0;
        }

        /// <summary>
        /// Placeholder rows appear only for a first page that isn't a refresh.
        /// </summary>
        private void IfOffSetZero(int offset, bool refresh)
        {
            if (offset == 0)
            {
                if (!refresh)
                {
                    GetSkeleton();
                }
            }
        }

        internal async Task<WalletTransactions> GetWalletTransactionsDeatils(
            int offset,
            int limitsize
        )
        {
            // Uses the wallet id stored in settings, with limit and offset passed straight
            // through.
            WalletRequest request = new() { WalletId = _settingsService.WalletId, Limit = limitsize, Offset = offset };
            return await _eagleEyeService.GetWalletTransactionsAsync(request);
        }

        /// <summary>
        /// Copies the response fields into a new row with points zeroed; display text is filled
        /// later by SetDataTransactionWithPoints.
        /// </summary>
        internal static TransactionWithPoints GetTransactionWithPoints(
            WalletTransactionsResult transaction
        )
        {
            return new TransactionWithPoints
            {
                BurnedPoints = 0,
                EarnedPoints = 0,
                Event = transaction.Event,
                Value = transaction.Value,
                Source = transaction.Source,
                BalancesBefore = transaction.BalancesBefore,
                BalancesAfter = transaction.BalancesAfter,
                DateCreated = transaction.DateCreated,
                LastUpdated = transaction.LastUpdated,
                TransactionDetails = transaction.TransactionDetails,
            };
        }

        internal void SetDataTransactionWithPoints(
            ref double earnedPoint,
            ref int transactionCount,
            ref int zeroPointCount,
            WalletTransactionsResult transaction,
            TransactionWithPoints transactionWithPoints
        )
        {
            if (transaction.Value != 0)
            {
                earnedPoint = GetEarnedPoints(earnedPoint, transaction, transactionWithPoints);
                GetTransactionDetails(transaction, transactionWithPoints);
                GetTransactionDeatilsCode(transaction, transactionWithPoints);
                // Points are divided by 100 and shown as currency in the current culture. An EARN
                // of 250 gives 2.50 with the added text, and a SPEND of 250 gives -2.50, shown as
                // 2.50 after the saved text.
                decimal savings = (decimal)(earnedPoint / 100);
                transactionWithPoints.Savings =
                    $"{_localizationService.GetString(earnedPoint < 0 ? "PointsHistorySavedText" : "PointsHistoryAdded", "")} {Math.Abs(savings):C} {_localizationService.GetString("PointsHistoryInSavings", "")}";
                // Expires is filled from the creation date.
                transactionWithPoints.Expires = transaction.DateCreated.ToString(
                    "MM/dd/yyyy",
                    CultureInfo.InvariantCulture
                );
                // Adds the row to the page buffer unless it is an EXPIRY entry.
                transactionCount = GetPointCount(transactionCount, transactionWithPoints);
            }
            else
            {
                // Zero-value entries are skipped entirely but counted, so
                // GetWalletTransactionsResult can tell when a page held nothing to show; being
                // never shown, they also raise _count.
                zeroPointCount = zeroPointCount + 1;
                _count++;
            }
        }

        internal void GetWalletTransactionsResult(
            int zeroPointCount,
            WalletTransactions walletTransactions
        )
        {
            // A page whose every entry had zero value leaves nothing to show and marks history
            // unavailable.
            if (walletTransactions?.Results?.Count == zeroPointCount)
            {
                IsPointsHistoryAvailable = false;
            }
            // Appends the savings text. A +250 row reads "+250" plus the points suffix, then the
            // added text, 2.50 in local currency and the savings text in parentheses.
            UserTransactionWithPoint.ForEach(c => c.StrEarnedPoints += " (" + c.Savings + ")");
            AllPoints.AddRange(UserTransactionWithPoint);
            TransactionItems.AddRange(AllPoints);
            // EXPIRY and zero-value entries are counted in _count and never shown, so they are
            // taken off Total before comparing. With Total 45, 3 expiries and 42 rows shown,
            // loading stops.
            if (walletTransactions?.Total - _count <= TransactionItems.Count)
            {
                isAllPointsLoaded = true;
            }
        }

        internal void ResetTheProperties()
        {
            IsMorePointsLoading = false;
            IsBusy = false;
            IsBusyPointsHistoryPage = false;
        }

        #endregion
        internal double GetEarnedPoints(
            double earnedPoint,
            WalletTransactionsResult transaction,
            TransactionWithPoints transactionWithPoints
        )
        {
            // earnedPoint comes in holding the value of the previous nonzero entry on this page,
            // or 0 for the first, so an EXPIRY or unrecognised event keeps that value.
            switch (transaction.Event)
            {
                case "CREDIT":
                case "EARN":
                    earnedPoint = Convert.ToDouble(transaction.Value);
                    break;
                case "DEBIT":
                case "SPEND":
                    earnedPoint = -Convert.ToDouble(transaction.Value);
                    break;
                case "EXPIRY":
                    // GetPointCount counts the entry in _count.
                    break;
            }
            transactionWithPoints.EarnedPoints = earnedPoint;
            GetStarEarnedPoint(transactionWithPoints);
            return earnedPoint;
        }

        internal void GetStarEarnedPoint(TransactionWithPoints transactionWithPoints)
        {
            // Negative amounts get "- " and the absolute value, so -300 reads "- 300" plus the
            // points suffix and 0 reads "+0". The negative text also goes into Savings, which
            // SetDataTransactionWithPoints later replaces.
            if (transactionWithPoints.EarnedPoints < 0)
            {
                double Points = Math.Abs(transactionWithPoints.EarnedPoints);
                transactionWithPoints.Savings =
                    "- " + Points + _localizationService.GetString("PointsHistoryPoints", "");
                transactionWithPoints.StrEarnedPoints = transactionWithPoints.Savings;
            }
            else
            {
                transactionWithPoints.StrEarnedPoints =
                    "+" + transactionWithPoints.EarnedPoints + _localizationService.GetString("PointsHistoryPoints", "");
            }
        }

        /// <summary>
        /// Works from the first space-separated token of ReasonCode. With no TransactionDetails,
        /// the empty split leaves TransDetails unchanged.
        /// </summary>
        internal void GetTransactionDetails(
            WalletTransactionsResult transaction,
            TransactionWithPoints transactionWithPoints)
        {
            string[] mysplit = [];
            if (transaction.TransactionDetails != null)
            {
                string? strreasonCodes = transaction.TransactionDetails.ReasonCode?.Split(' ')[0];
                mysplit = GetReasonCode(transaction, transactionWithPoints, mysplit, strreasonCodes);
            }
            else
            {
                mysplit = [];
            }
            GetSpiltData(transactionWithPoints, mysplit);
        }

        internal string[] GetReasonCode(
            WalletTransactionsResult transaction,
            TransactionWithPoints transactionWithPoints,
            string[] mysplit,
            string reasonCode)
        {
            // Codes 2012 and 2006 set a localized label and return the split still empty, so
            // GetSpiltData keeps that label.
            switch (reasonCode)
            {
                case "2012":
                    transactionWithPoints.TransDetails = _localizationService.GetString("PointsHistoryOnlineOrder", "");
                    break;
                case "2006":
                    transactionWithPoints.TransDetails = _localizationService.GetString("PointsHistorySurvey", "");
                    break;
                default:
                    // Any other code, including a null ReasonCode, builds "parent #store"; parent
                    // "abc" and store 12 give the tokens "abc" and "#12".
                    var transDetails = $"{transaction?.TransactionDetails?.MerchantStoreParentId} #{transaction?.TransactionDetails?.MerchantStoreId}";
                    mysplit = transDetails.Split(' ');
                    // When the first token equals the literal checked and the entry earned points,
                    // EarnedPoints becomes minus points over 100 rounded to two places, so 250
                    // becomes -2.5. StrEarnedPoints and the returned earnedPoint were set earlier
                    // and stay as they were.
                    if (mysplit.Length != 0 && mysplit[0] == "Shell" && transactionWithPoints.EarnedPoints > 0)
                    {
                        transactionWithPoints.EarnedPoints = -Math.Round(transactionWithPoints.EarnedPoints / 100, 2);

                    }
                    break;
            }
            return mysplit;
        }

        internal static void GetSpiltData(
            TransactionWithPoints transactionWithPoints,
            string[] mysplit
        )
        {
            // Uses only the first three tokens. The first goes through SetStore and up to two more
            // are joined with single spaces, so "a b #7 x" becomes "a b #7".
            if (mysplit.Length != 0)
            {
                transactionWithPoints.TransDetails = SetStore(mysplit[0]) ?? "";
                if (mysplit.Length >= 2)
                {
                    transactionWithPoints.TransDetails =
                        transactionWithPoints.TransDetails + _singleSpace + mysplit[1];
                }
                if (mysplit.Length > 2)
                {
                    transactionWithPoints.TransDetails =
                        transactionWithPoints.TransDetails + _singleSpace + mysplit[2];
                }
            }
        }

        internal void GetTransactionDeatilsCode(
            WalletTransactionsResult transaction,
            TransactionWithPoints transactionWithPoints
        )
        {
            if(transaction?.TransactionDetails != null)
            {
                // Runs only when there is no parent store id and overrides the label built
                // earlier, which in that case is just " #store". Codes 2012 and 2006 map to
                // localized text. Other codes yield the ReasonCode after its first space, so "1001
                // Birthday bonus" gives "Birthday bonus"; with no space, IndexOf returns -1 and
                // the whole string is kept.
                if (string.IsNullOrEmpty(transaction.TransactionDetails.MerchantStoreParentId))
                {
                    string? reasonCode = transaction.TransactionDetails.ReasonCode?.Split(' ')[0];
                    if(transactionWithPoints != null)
                    {
                        transactionWithPoints.TransDetails = reasonCode switch
                        {
                            "2012" => _localizationService.GetString("PointsHistoryOnlineOrder", ""),
                            "2006" => _localizationService.GetString("PointsHistorySurvey", ""),
                            _ => //"transaction?.TransactionDetails" from API responce
                            transaction?.TransactionDetails?.ReasonCode?.Substring(transaction.TransactionDetails.ReasonCode.IndexOf(_singleSpace) + 1, transaction.TransactionDetails.ReasonCode.Length - (transaction.TransactionDetails.ReasonCode.IndexOf(_singleSpace)+1)),
                        };
                    } 
                }
            }
        }

        /// <summary>
        /// Rows of any event but EXPIRY are queued for display and counted. EXPIRY entries go into
        /// _count instead, so the end-of-list check can discount them.
        /// </summary>
        internal int GetPointCount(int tpcount, TransactionWithPoints transactionWithPoints)
        {
            if (transactionWithPoints.Event != "EXPIRY")
            {
                UserTransactionWithPoint.Add(transactionWithPoints);
                tpcount = tpcount + 1;
            }
            else
            {
                _count++;
            }
            return tpcount;
        }

        internal static string SetStore(string store)
        {
            // Compares the lowercased input with three keys and returns a display name; anything
            // else is returned as given, in its original case.
            return store.ToLower() switch
            {
                "mellevio" => "Northside Market",
                "tormerio" => "Hillcrest Foods",
                "frescoymas" => "Mercado Sol",
                _ => store,
            };
        }
    }
}
