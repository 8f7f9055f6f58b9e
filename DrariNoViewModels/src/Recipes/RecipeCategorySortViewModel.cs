/*
 * Presents a fixed single-choice list of three recipe sort options and writes the chosen type into
 * the RecipeCategorySortParameters it receives. The options are built once in the constructor with
 * localized labels, all unselected; initialization then selects the one matching the parameters'
 * current Type. Each selection unselects every other option and copies the chosen type into the
 * parameters object, so the caller sees the result through that shared instance. Initialized with
 * anything else, it calls GoBack, and later selections are ignored because no parameters are held.
 */
using CommunityToolkit.Mvvm.Input;
using DrariNo.Services.Configuration;
using DrariNo.Services.Device;
using DrariNo.Services.Data;
using DrariNo.ViewModels.Recipes.Support;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace DrariNo.ViewModels.Recipes
{
    public partial class RecipeCategorySortViewModel : ViewModelBase
    {
        #region fields

        private readonly ILocalizationService _localizationService;
        private RecipeCategorySortParameters _parameters;

        #endregion

        #region properties

        public ObservableCollection<RecipeSortOption> SortOptions { get; } = new ObservableCollection<RecipeSortOption>();

        #endregion

        #region constructor

        public RecipeCategorySortViewModel(INavigationService navigationService, IConfigurationService configurationService, IDynatraceService dynatraceService, ILocalizationService localizationService)
            : base(navigationService, configurationService, dynatraceService)
        {
            _localizationService = localizationService;

            // Must run after _localizationService is assigned, since the option labels are read
            // from it.
            GenerateOptions();
        }

        #endregion

        #region methods

        protected override async void InitializeInternal(object parameter)
        {
            base.InitializeInternal(parameter);

            if (parameter is RecipeCategorySortParameters parameters)
            {
                _parameters = parameters;

                // If no option matches Type, all options stay unselected.
                var selectedItem = SortOptions.Where((o) => o.Type == _parameters.Type).FirstOrDefault();
                if (selectedItem != null)
                    selectedItem.IsSelected = true;
            }
            else
            {
                await GoBack().ConfigureAwait(true);
            }
        }

        #endregion

        #region bindings

        [RelayCommand]
        private void ItemSelected(RecipeSortOption selected)
        {
            // Without parameters there is nowhere to store the choice, so selection does nothing.
            if (_parameters == null) return;

            foreach (var option in SortOptions)
            {
                // Compares by reference: an option not in SortOptions leaves every option
                // unselected, and Type then stays unchanged.
                option.IsSelected = option == selected;
            }

            var active = SortOptions.Where((o) => o.IsSelected).FirstOrDefault();
            if(active != null)
                _parameters.Type = active.Type;
        }

        #endregion

        #region private methods

        /// <summary>
        /// The order of these calls sets the display order: Newest, Rating, Totaltime.
        /// </summary>
        private void GenerateOptions()
        {
            SortOptions.Clear();
            SortOptions.Add(new RecipeSortOption(_localizationService.GetString("RecipeCategorySortNewest", ""), Models.Recipe.RecipeCategorySortTypes.Newest, false));
            SortOptions.Add(new RecipeSortOption(_localizationService.GetString("RecipeCategorySortRating", ""), Models.Recipe.RecipeCategorySortTypes.Rating, false));
            SortOptions.Add(new RecipeSortOption(_localizationService.GetString("RecipeCategorySortTotaltime", ""), Models.Recipe.RecipeCategorySortTypes.Totaltime, false));
        }

        #endregion
    }
}
