/*
 * Loads the user's clipped coupons from the coupon service in pages of 100, sorts each page by end
 * date and appends it to a bound collection while adding to a running count and savings amount.
 * Removing a coupon unloads it through the service, subtracts its amount and count, and flags the
 * display item as removed instead of taking it out of the collection. Loading more advances the
 * page index, and refreshing resets the index and both totals before reloading. After each change,
 * the summary strings and visibility flags are rebuilt from the shared total fields.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrariNo.Models.Lists;
using System.Text;
using DrariNo.Services.Api.Coupons;
using DrariNo.Services.Device;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.ViewModels.Rewards.Support;

namespace DrariNo.ViewModels.Rewards
{
    /// <summary>
    /// View model for the my clipped savings view.
    /// </summary>
    public partial class MyClippedSavingsViewModel : ListViewModelBase
    {
        #region "Variable Declarations"

        private readonly ILocalizationService _localizationService;
        private readonly ICouponService _couponService;
        /// <summary>
        /// The new modifier hides a base member of the same name, and all code in this class reads
        /// and writes this collection.
        /// </summary>
        public new ObservableCollection<ViewModels.Rewards.Support.CouponDisplay> ClippedCouponsList { get; } = new();
        
        [ObservableProperty]
        private bool _displayTotalClippedSavingsFrame = false;

        [ObservableProperty]
        private string _totalSavingsCountDisplay;

        [ObservableProperty]
        private string _totalSavingsAmount;

        /// <summary>
        /// Running savings in dollars, summed over every loaded page and reset to zero only by a
        /// refresh.
        /// </summary>
        private double _totalClippedItemAmount = 0;

        [ObservableProperty]
        private bool _showNoClippedSavings = false;

        [ObservableProperty]
        private bool _isRefreshing = false;

        private int _totalClippedItemCount = 0;

        /// <summary>
        /// Zero-based page number passed to the wallet request, set to 0 on construction and
        /// refresh and incremented by the load-more command.
        /// </summary>
        private int _lazyLoadIndex;
        #endregion

        #region "Constructors"
        public MyClippedSavingsViewModel(INavigationService navigationService, IConfigurationService configurationService, IDynatraceService dynatraceService, ILocalizationService localizationService, ICouponService couponService) : base(navigationService, configurationService, dynatraceService)
        {
            _localizationService = localizationService;
            _couponService = couponService;
            _lazyLoadIndex = 0;
            // LoadData is async void, so the constructor does not wait for it and returns once the
            // first awaited call is pending.
            LoadData();
            Title = _localizationService.GetString("MyClippedSavings");
        }
        #endregion

        #region "Execution Methods"

        /// <summary>
        /// Loads data for the page
        /// </summary>
        private async void LoadData()
        {
            // Only this entry point clears the collection, so load-more pages append to what is
            // already shown.
            ClippedCouponsList.Clear();
            await LoadDataAsync();
        }
        private async Task LoadDataAsync()
        {
            // Send Analytics
            this.SendClippedSavingsLoadAnalytics();

            // Paired with StopIsLoading in the finally block so the indicator is cleared even when
            // the request throws.
            StartIsLoading(1);
            try
            {
                var couponDisplayList = new List<ViewModels.Rewards.Support.CouponDisplay>();                
                var accountClippedCouponResponse = await _couponService.GetWalletAccountAsync(_lazyLoadIndex, 100);
                if (accountClippedCouponResponse != null)
                {
                    // Sorting applies within this page only, so the full list is ordered page by
                    // page rather than as a whole.
                    var sortClippedCouponsList = accountClippedCouponResponse.OrderBy(x => x.CouponEndDate).ToList();
                    foreach (var couponItem in sortClippedCouponsList)
                    {                        
                        couponDisplayList.Add(new CouponDisplay() { ClippedSavingsItem = couponItem, IsRemoved = false });
                        // For example, a coupon whose discount string is "250" adds 2.5 to the
                        // running amount.
                        _totalClippedItemAmount += System.Convert.ToDouble(CalculateClippedSavingsAmount(couponItem));
                    }
                    ClippedCouponsList.AddRange(couponDisplayList);
                    // The count is added to with this page's size, so like the amount it keeps
                    // accumulating across pages.
                    _totalClippedItemCount += couponDisplayList.Count;
                    RefreshClippedItemSummary();
                }
                else if (accountClippedCouponResponse == null) {
                    // A null response still rebuilds the summary, so an empty first load turns on
                    // the no-savings state.
                    RefreshClippedItemSummary(); 
                }
            }
            catch (Exception ex)
            {
                ex.TrackError();
                Console.WriteLine(ex.Message);
            }
            finally
            {
                StopIsLoading(1);
            }
        }

        /// <summary>
        /// remove item from my offers list. 
        /// </summary>
        /// <param name="eagleEyeCouponDisplay">The offer item.</param>
        [RelayCommand]
        private async Task DigitalCouponRemove(CouponDisplay eagleEyeCouponDisplay)
        {
            IsBusy = true;
            try
            {
                // Without a display item, a coupon or an account ID, nothing is sent and no toast
                // is shown.
                if (eagleEyeCouponDisplay != null && eagleEyeCouponDisplay.ClippedSavingsItem != null && !String.IsNullOrEmpty(eagleEyeCouponDisplay.ClippedSavingsItem.AccountID))
                {
                    // Any non-null result counts as success; only null takes the failure branch.
                    var result = await _couponService.UnloadCouponAsync(eagleEyeCouponDisplay.ClippedSavingsItem.AccountID);
                    if (result != null)
                    {
                        // Send Analytics
                        this.SendClippedSavingsRemoveItemAnalytics();

                        //show the toast
                        ShowToast(ToastTypes.Success, _localizationService.GetString("CouponRemovedSuccessToastMessage"));

                        // Subtracts the same figure that was added during loading, keeping the
                        // running total consistent.
                        _totalClippedItemAmount =  _totalClippedItemAmount - CalculateClippedSavingsAmount(eagleEyeCouponDisplay.ClippedSavingsItem);

                        _totalClippedItemCount--;
                        RefreshClippedItemSummary();
                        // The item stays in the collection, so its count is unchanged and the
                        // empty-state flag computed from it does not change on removal.
                        eagleEyeCouponDisplay.IsRemoved = true;
                    }
                    else
                    {
                        ShowToast(ToastTypes.Failure, _localizationService.GetString("CouponRemovedFailedToastMessage"));
                    }
                }
            }
            catch (Exception ex)
            {
                ex.TrackError();
                Console.WriteLine(ex.Message);
                ShowToast(ToastTypes.Failure, _localizationService.GetString("CouponRemovedFailedToastMessage"));
            }
            finally
            {
                IsBusy = false;
            }
        }


        /// <summary>
        /// navigate to offer detail page.
        /// </summary>
        /// <param name="coupon">The selected offer item.</param>
        [RelayCommand]
        private async Task CouponDetailsAsync(CouponDisplay coupon)
        {
            if (coupon?.ClippedSavingsItem != null)
            {
                // The detail page is opened with clipping turned off and marked as loaded, because
                // the coupon is already clipped.
                var offerItem = new OfferItem(coupon.ClippedSavingsItem) { CanClipCoupon = false, IsLoaded = true };
                await NavigateTo(NavigationKeys.Coupons.CouponDetail, offerItem);
            }
        }

        [RelayCommand]
        private async Task LoadMoreDigitalCoupons()
        {
            _lazyLoadIndex++;
            await LoadDataAsync();
        }
        //Refresh Coupons
        [RelayCommand]
        private void RefreshDigitalCoupons()
        {
            try
            {
                IsRefreshing = true;
                // Refreshing restarts at the first page and zeroes the running amount and count,
                // since LoadDataAsync only ever adds to them.
                _lazyLoadIndex = 0;
                _totalClippedItemAmount = 0;
                _totalClippedItemCount = 0;
                // LoadData is not awaited, so the finally block clears IsRefreshing as soon as the
                // load first yields, not when it finishes.
                LoadData();
            }
            catch (Exception ex)
            {
                ex.TrackError();
                Console.WriteLine(ex.Message);
            }
            finally
            {
                IsRefreshing = false;
            }
        }

        #endregion

        #region "Supporting Methods"

        private string ShowClippedSavingsAmount()
        {
            string clippedSavingsAmount;
            // Amounts strictly between 0 and 1 are shown in cents, for example 0.45 becomes
            // "45.00¢", while 2.5 becomes "$2.50" and 0 becomes "$0.00".
            if (_totalClippedItemAmount > 0 && _totalClippedItemAmount < 1)
                clippedSavingsAmount = $"{_totalClippedItemAmount * 100:0.00}¢";
            else
                clippedSavingsAmount = $"${_totalClippedItemAmount:0.00}";
            return clippedSavingsAmount;
        }

        private static double CalculateClippedSavingsAmount(Coupon item)
        {
            // Takes the first non-null of the four discount fields, in this order.
            var userdata = item.DiscountProductAmount ?? item.DiscountProductFixedAmount ?? item.DiscountBasketAmount ?? item.DiscountProductIntervalAmount;
            // The string is treated as cents and converted to dollars, so "150" gives 1.5, and a
            // null or empty value gives 0.
            return !string.IsNullOrEmpty(userdata) ? Convert.ToDouble(userdata) / 100.0 : 0;
        }

        private void RefreshClippedItemSummary()
        {
            // The count is placed directly before the localized text with no separator added.
            TotalSavingsCountDisplay = $"{_totalClippedItemCount}{_localizationService.GetString("ClippedSavings")}";
            TotalSavingsAmount = $"= " + ShowClippedSavingsAmount();
            // The frame stays visible while any amount remains or the collection holds items,
            // including items flagged as removed.
            DisplayTotalClippedSavingsFrame = _totalClippedItemAmount != 0 || ClippedCouponsList.Count != 0;
            ShowNoClippedSavings = ClippedCouponsList.Count == 0;
        }

        #endregion
    }
}
