/*
 * Lets a user choose how a shopping list or favorites view is sorted and whether checked items or
 * images are hidden. Initialization takes a FilterAndSortParameters object, builds the sort
 * choices and then marks the one that matches its current sort type. Any other parameter type
 * navigates back at once. Applying the sort writes the chosen values onto that same object before
 * navigating back, so the results land on the instance that was passed in rather than being
 * returned.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrariNo.Models.Lists;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using System.Collections.ObjectModel;
using DrariNo.ViewModels.Lists.Support;

namespace DrariNo.ViewModels.Lists
{
    public partial class FilterAndSortViewModel : ViewModelBase
    {
        #region Variables

        private readonly ILocalizationService _localizationService;
        /// <summary>
        /// Set only when initialization receives the right parameter type and null otherwise, which
        /// is why each method checks it before use.
        /// </summary>
        private FilterAndSortParameters _filterSortParameters;
        public ObservableCollection<FilterSortOption> FilterSortOptions { get; } = new ObservableCollection<FilterSortOption>();

        [ObservableProperty]
        private FilterSortOption _selectedOption;

        [ObservableProperty]
        private bool _hideCheckedItems;

        [ObservableProperty]
        private bool _hideImages;

        /// <summary>
        /// Starts true and is turned off only when the parameters say the screen was opened from
        /// favorites.
        /// </summary>
        [ObservableProperty]
        private bool _showCheckedItems = true;

        #endregion

        #region Constructor

        public FilterAndSortViewModel(
            INavigationService navigationService,
            IConfigurationService configurationService,
            IDynatraceService dynatraceService,
            ILocalizationService localizationService
            )
            : base(
                  navigationService, 
                  configurationService,
                  dynatraceService
                  )
        {
            _localizationService = localizationService;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Options must be generated before the selection is set, because SetSelectedOption
        /// searches FilterSortOptions for the current sort type.
        /// </summary>
        protected override async void InitializeInternal(object parameter)
        {
            base.InitializeInternal(parameter);

            if (parameter is FilterAndSortParameters filterSortParameters)
            {
                _filterSortParameters = filterSortParameters;

                GenerateOptions();
                SetSelectedOption();
            }
            else
                await GoBack();
        }

        private void GenerateOptions()
        {
            // The aisle option is listed first, and only when some product has a non-empty aisle
            // or the screen was opened from favorites.
            if (IsAisleAvailableOnProducts() || (_filterSortParameters != null && _filterSortParameters.IsFromFavorites))
                FilterSortOptions.Add(new FilterSortOption(_localizationService.GetString("ListAisle"), SortFavoriteItems.Aisle, true));
            FilterSortOptions.Add(new FilterSortOption(_localizationService.GetString("CategoryText"), SortFavoriteItems.Category));
            FilterSortOptions.Add(new FilterSortOption(_localizationService.GetString("Name"), SortFavoriteItems.Name));
            FilterSortOptions.Add(new FilterSortOption(_localizationService.GetString("FilterSortRecentlyAdded"), SortFavoriteItems.RecentlyAdded));
        }

        private void SetSelectedOption()
        {
            if (_filterSortParameters == null)
                return;

            // For example, if SortType is Aisle but no product has an aisle and the screen was not
            // opened from favorites, no option matches, SelectedOption stays null and nothing is
            // marked.
            SelectedOption = FilterSortOptions.FirstOrDefault(x => x.FilterSortType == _filterSortParameters.SortType);
            if (SelectedOption != null)
            {
                SelectedOption.IsSelected = true;
            }

            // Setting HideImages here runs OnHideImagesChanged, so analytics fire during
            // initialization whenever the incoming value differs from the current one.
            HideCheckedItems = _filterSortParameters.HideCheckedItems;
            HideImages = _filterSortParameters.HideImages;

            if (_filterSortParameters.IsFromFavorites)
                ShowCheckedItems = false;
        }

        private bool IsAisleAvailableOnProducts()
        {
            // A missing list or product collection counts as having no aisle.
            if (_filterSortParameters != null && _filterSortParameters.SelectedShoppingList != null && _filterSortParameters.SelectedShoppingList.Products != null)
            {
               return _filterSortParameters.SelectedShoppingList.Products != null && _filterSortParameters.SelectedShoppingList.Products.Any(x => !string.IsNullOrEmpty(x.Aisle));
            }
            return false;
        }

        #endregion

        #region Commands

        [RelayCommand]
        private async Task ApplySort()
        {
            if (_filterSortParameters != null)
            {
                // Without a selection the existing SortType is left unchanged.
                if (SelectedOption != null)
                    _filterSortParameters.SortType = SelectedOption.FilterSortType;
                _filterSortParameters.HideCheckedItems = HideCheckedItems;
                _filterSortParameters.HideImages = HideImages;

                // Only the hide-checked setting is reported here; image changes are reported by
                // OnHideImagesChanged as they happen.
                this.SendListHideCheckedItemsAnalytics(HideCheckedItems.ToString());
            }

            await GoBack();
        }

        #endregion

        #region Observable

        /// <summary>
        /// Called by the generated HideImages setter after the value changes, and sends either the
        /// favorites or the list analytics event depending on where the screen was opened from.
        /// </summary>
        partial void OnHideImagesChanged(bool value)
        {
            if (_filterSortParameters != null && _filterSortParameters.IsFromFavorites)
            {
                this.SendListFavoriteHideImagesAnalytics(value.ToString());
            }
            else
            {
                this.SendListHideImagesAnalytics(value.ToString());
            }
        }

        #endregion
    }

    /// <summary>
    /// Carries the list and its current view settings into the screen, and is mutable so ApplySort
    /// can write the chosen settings back in place.
    /// </summary>
    public class FilterAndSortParameters
    {
        public FilterAndSortParameters(ShoppingList shoppingList, bool hideCheckedItems, bool hideImages, SortFavoriteItems sortType, bool isFromFavorites = false)
        {
            HideCheckedItems = hideCheckedItems;
            HideImages = hideImages;
            SelectedShoppingList = shoppingList;
            SortType = sortType;
            IsFromFavorites = isFromFavorites;
        }

        public bool HideCheckedItems { get; set; }
        public bool HideImages { get; set; }
        public ShoppingList SelectedShoppingList { get; set; }
        public SortFavoriteItems SortType { get; set; }

        public bool IsFromFavorites { get; set; }
    }
}
