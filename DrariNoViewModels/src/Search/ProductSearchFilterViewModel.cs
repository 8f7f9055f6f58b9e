/*
 * Shows the categories of a SearchFilter given at initialization in an observable collection, then
 * navigates back when applied. If any category is selected, applying sets IsChanged on that same
 * filter instance before leaving. A parameter that is not a SearchFilter sends the view straight
 * back without loading anything.
 */
using DrariNo.Models.More.Receipt;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using DrariNo.ViewModels.Search.Support;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.Input;

namespace DrariNo.ViewModels.Search
{
    public partial class ProductSearchFilterViewModel : ViewModelBase
    {
        private readonly ILocalizationService _localizationService;

        public ProductSearchFilterViewModel(
            INavigationService navigationService,
            IConfigurationService configurationService,
            IDynatraceService dynatraceService,
            ILocalizationService localizationService) : base(navigationService, configurationService, dynatraceService)
        {
            _localizationService = localizationService;
            CategoriesSearch = new ObservableCollection<ProductResult>();
        }

        /// <summary>
        /// Assigned only in InitializeInternal; LoadCategories and ApplyAsync expect it to be set.
        /// </summary>
        private SearchFilter _selectedCategories { get; set; }

        public ObservableCollection<ProductResult> CategoriesSearch { get; }

        protected override async void InitializeInternal(object parameter)
        {
            base.InitializeInternal(parameter);
            if (parameter is SearchFilter sortParameters)
            {
                _selectedCategories = sortParameters;
                LoadCategories();
            }
            else
            {
                await GoBack();
            }
        }

        internal void LoadCategories()
        {
            // AddRange appends, so a second call would list every category twice.
            CategoriesSearch.AddRange(_selectedCategories.FilterCategoriesSearchResult);
        }

        [RelayCommand]
        public async Task ApplyAsync()
        {
            var itemsChange = _selectedCategories.FilterCategoriesSearchResult!.Where(c => c.IsSelected).Select(x => x.Name).ToList();
            // With three categories and one selected, the count is 1 and IsChanged becomes true;
            // with none selected, IsChanged keeps its earlier value rather than being reset.
            if (itemsChange.Count > 0)
            {
                _selectedCategories.IsChanged = true;
            }
            await GoBack();
        }
    }
}
