/*
 * Drives the add-to-list drawer. It holds the list being added to as a ShoppingListDisplay and
 * turns each drawer option into a command that closes the drawer popup and then opens a dialog or
 * page. It reuses the lists landing base for its services and initialization, but overrides
 * appearing so that none of the landing's appearing work runs here.
 */
using CommunityToolkit.Mvvm.Input;
using DrariNo.Models.Lists;
using DrariNo.Services.Api.Coupons;
using DrariNo.Services.Api.Customers;
using DrariNo.Services.Api.Lists;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using DrariNo.ViewModels.Lists.Support;

namespace DrariNo.ViewModels.Lists.Drawers
{
    public partial class AddToListDrawerViewModel : ListsLandingViewModel
    {
        #region Constructors

        public AddToListDrawerViewModel(
            INavigationService navigationService,
            IConfigurationService configurationService,
            ISettingsService settingsService,
            IDynatraceService dynatraceService,
            IShoppingListService shoppingListService,
            ILocalizationService localizationService,
            IDeviceService deviceService,
            ICouponService couponService,
            IConnectivityService connectivityService,
            ICustomerService customerService) : base(
                navigationService,
                configurationService,
                settingsService,
                dynatraceService,
                shoppingListService,
                localizationService,
                deviceService,
                couponService,
                customerService)
        {
            // Starts with a display over an empty list, so bindings have a non-null target before
            // InitializeInternal runs; it stays that way if no ShoppingList is passed in.
            ShoppingListDisplay = new ShoppingListDisplay(new ShoppingList());
        }

        #endregion

        #region Lifecycle Methods

        protected override void InitializeInternal(object parameter)
        {
            // Base initialization runs first, and the list from the parameter is applied after it,
            // so the display built from that list is the one left in place.
            base.InitializeInternal(parameter);

            if (parameter is ShoppingList shoppingList)
            {
                ShoppingListDisplay = new ShoppingListDisplay(shoppingList);
            }
        }

        /// <summary>
        /// The drawer is not the landing: its appearing shows no list tutorial over the drawer and
        /// loads no lists.
        /// </summary>
        protected override void OnAppearingInternal()
        {
        }

        #endregion

        #region Commands

        /// <summary>
        /// The toolkit generates a SearchForProductCommand from this method; here navigation is
        /// awaited before HidePopup, the reverse of the order the other commands use.
        /// </summary>
        [RelayCommand]
        private async Task SearchForProduct()
        {
            await NavigateTo(NavigationKeys.More.Landing);
            await HidePopup();
        }

        [RelayCommand]
        private async Task AddMultipleItems()
        {
            await HidePopup();
           
            // The dialog is requested only after HidePopup has completed.
            await ShowPopup(NavigationKeys.Lists.DialogAddMultipleItems, true);        
        }

        [RelayCommand]
        private async Task AddSingleItem()
        {
            await HidePopup();
            await ShowPopup(NavigationKeys.Lists.DialogAddSingleItem, true);
        }

        [RelayCommand]
        private async Task AddFavoriteItem()
        {
            await HidePopup();

            // The drawer's own navigation key is handed to the favorites page inside its
            // parameter.
            var parameter = new ListFavoritedItemsParameter(NavigationKeys.Lists.DialogAddToListDrawer);
            await NavigateTo(NavigationKeys.Lists.ListFavoritedItems, parameter);
        }

        [RelayCommand]
        private async Task NavigateToSearchPage()
        {
            await HidePopup();
            await NavigateTo(NavigationKeys.Search.SearchPage);
        }

        #endregion

    }
}
