/*
 * Drives the recipe category filter screen for a RecipeCategoryFilterParameters received on
 * initialization. LoadCategories fetches every category from the recipe service, groups them by
 * CategoryTypeName, and preselects options whose ids are in the parameters' active list. The group
 * holding the primary category is hidden. Each selection change asks the service for the matching
 * recipe count and rebuilds the label text. Reset reloads with visible selections cleared. Apply
 * writes the selected ids back into the same parameters object, marks it changed and calls GoBack.
 * _allOptions holds every option, including unshown ones, and feeds both the count and the applied
 * ids.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.ComponentModel;
using DrariNo.Models.Recipe;
using DrariNo.Services.Api.Recipes;
using DrariNo.Services.Configuration;
using DrariNo.Services.Device;
using DrariNo.Services.Data;
using DrariNo.ViewModels.Recipes.Support;
using System.Collections.ObjectModel;

namespace DrariNo.ViewModels.Recipes
{
    public partial class RecipeCategoryFilterViewModel : ViewModelBase
    {

        #region fields

        private readonly ILocalizationService _localizationService;
        private readonly IRecipeService _recipeService;
        /// <summary>
        /// Null until InitializeInternal receives a RecipeCategoryFilterParameters, which is why
        /// the commands and UpdateCount check it.
        /// </summary>
        private RecipeCategoryFilterParameters _parameters;

        private List<RecipeCategory> _allCategories;
        /// <summary>
        /// Rebuilt on every load; unlike CategoryGroups, these lists also keep options with no type
        /// name and the hidden primary group.
        /// </summary>
        private readonly List<RecipeFilterOption> _allOptions;
        private readonly List<RecipeCategoryGroupDisplay> _allGroups;

        [ObservableProperty]
        private RecipeCategoryGroupDisplay _activeGroup;

        [ObservableProperty]
        private RecipeCategoryDisplay _activeCategory;

        [ObservableProperty]
        private string _showRecipesText;

        [ObservableProperty]
        private int _totalItemCount;

        /// <summary>
        /// True only while ResetAsync's LoadCategories runs, telling it to clear selections in the
        /// visible groups.
        /// </summary>
        private bool _isReset;
        #endregion

        #region constructor

        public RecipeCategoryFilterViewModel(INavigationService navigationService, IConfigurationService configurationService, IDynatraceService dynatraceService, ILocalizationService localizationService, IRecipeService recipeService)
            : base(navigationService, configurationService, dynatraceService)
        {
            _localizationService = localizationService;
            _recipeService = recipeService;

            _allOptions = new List<RecipeFilterOption>();
            _allGroups = new List<RecipeCategoryGroupDisplay>();

            CategoryGroups = new ObservableCollection<RecipeCategoryGroupDisplay>();

            _showRecipesText = string.Empty;
            _totalItemCount = 0;
        }

        #endregion

        #region methods

        /// <summary>
        /// Being async void, exceptions from LoadCategories or GoBack do not reach the caller; any
        /// other parameter type calls GoBack instead of loading.
        /// </summary>
        protected override async void InitializeInternal(object parameter)
        {
            base.InitializeInternal(parameter);

            if (parameter is RecipeCategoryFilterParameters parameters)
            {
                _parameters = parameters;
                await LoadCategories().ConfigureAwait(true);
            }
            else
            {
                await GoBack().ConfigureAwait(true);
            }
        }

        #endregion

        #region bindings

        public ObservableCollection<RecipeCategoryGroupDisplay> CategoryGroups { get; }

        [RelayCommand]
        private async Task ApplyFilterAsync()
        {
            if (_parameters != null)
            {
                // The list is cleared in place rather than replaced, so the object the caller
                // passed in carries the new selection.
                _parameters.ActiveCategoryIds.Clear();

                // Reads from _allOptions, so selected options that are not shown, such as those in
                // the hidden primary group, are applied too.
                var active = _allOptions.Where(d => d.IsSelected).ToList();

                if (active != null)
                {
                    foreach (var category in active)
                    {
                        if (!string.IsNullOrEmpty(category.Category.CategoryID))
                            _parameters.ActiveCategoryIds.Add(category.Category.CategoryID);
                    }
                }

                // Set after every apply, even when the selection did not change.
                _parameters.IsChanged = true;
            }
            // Runs whether or not parameters were supplied.
            await GoBack().ConfigureAwait(true);
        }

        [RelayCommand]
        private async Task CategorySelectionChangedAsync(RecipeFilterOption option)
        {
            // Recounts from the IsSelected flags of every option rather than from the passed
            // option alone.
            await UpdateCount().ConfigureAwait(true);
        }

        [RelayCommand]
        private async Task ResetAsync()
        {
            _isReset = true;
            await LoadCategories().ConfigureAwait(true);
            _isReset = false;
        }

        #endregion

        #region private methods

        /// <summary>
        /// Rebuilds all option and group lists from a fresh service call, then sets ActiveCategory
        /// and refreshes the count.
        /// </summary>
        private async Task LoadCategories()
        {
            IsBusy = true;

            _allCategories = await _recipeService.GetCategoriesAsync();

            _allOptions.Clear();
            _allGroups.Clear();
            CategoryGroups.Clear();

            // Maps each type name to one group, so categories sharing a type name end up in the
            // same group.
            Dictionary<string, RecipeCategoryGroupDisplay> lookup = new Dictionary<string, RecipeCategoryGroupDisplay>();

            if (_allCategories != null)
            {
                foreach (var category in _allCategories)
                {
                    // Selected only for a non-empty id found in the active list; e.g. active
                    // ["a","c"] with categories a, b, c preselects a and c.
                    RecipeFilterOption option = new RecipeFilterOption(category)
                    {
                        IsSelected = _parameters != null && !string.IsNullOrEmpty(category.CategoryID) && _parameters.ActiveCategoryIds.Contains(category.CategoryID),
                    };

                    // A category without a type name joins no group, so it is never displayed but
                    // stays in _allOptions and can still be preselected and counted.
                    if (!string.IsNullOrEmpty(category.CategoryTypeName))
                    {
                        RecipeCategoryGroupDisplay group;

                        if (lookup.TryGetValue(category.CategoryTypeName, out RecipeCategoryGroupDisplay categoryTypeDisplay))
                        {
                            group = categoryTypeDisplay;
                        }
                        else
                        {
                            group = new RecipeCategoryGroupDisplay(category.CategoryTypeName);

                            lookup.Add(category.CategoryTypeName, group);
                            _allGroups.Add(group);
                        }
                        group.AddOption(option);

                        // The primary category's whole group, siblings included, becomes
                        // ActiveGroup and is hidden from the list; if several categories match,
                        // the last one's group wins.
                        if (category.CategoryID == _parameters?.PrimaryCategoryId)
                        {
                            ActiveGroup = group;
                            group.IsVisible = false;
                        }
                    }

                    _allOptions.Add(option);
                }
            }

            // Only visible groups are shown, sorted by Name.
            var groups = _allGroups.Where(g => g.IsVisible).OrderBy(g => g.Name).ToList();

            if (_isReset)
            {
                // Flattens the visible groups' entries and unselects every selected one; hidden
                // groups and ungrouped options keep their preselection.
                var removeSelectedOption = groups
                    .SelectMany((categoryTypeDisplay) => categoryTypeDisplay.Categories, (categoryTypeDisplay, removeSelectedOption) => new { categoryTypeDisplay, removeSelectedOption })
                    .Where((c) => c.removeSelectedOption.IsSelected).Select(c => c.removeSelectedOption);
                foreach (var option in removeSelectedOption)
                    option.IsSelected = false;
            }

            CategoryGroups.AddRange(groups);

            // Searched in _allOptions, so the primary category is found even without a type name;
            // a null PrimaryCategoryId matches the first category whose CategoryID is null.
            var primaryOption = _allOptions.FirstOrDefault((d) => d.Category.CategoryID == _parameters?.PrimaryCategoryId);
            if (primaryOption != null)
                ActiveCategory = new RecipeCategoryDisplay(ConfigurationService, primaryOption.Category, null, false);
            else
                ActiveCategory = null;

            // Cleared before UpdateCount, which sets IsBusy again for its own call.
            IsBusy = false;

            await UpdateCount().ConfigureAwait(true);
        }

        private async Task UpdateCount()
        {
            if (_parameters == null) return;

            IsBusy = true;
            // Uses the same filter as ApplyFilterAsync, so the count matches the ids that would be
            // applied.
            var activeIds = _allOptions.Where(d => d.IsSelected && !string.IsNullOrEmpty(d.Category.CategoryID)).Select(d => d.Category.CategoryID).ToList();

            RecipeListResult result;
            // The favorites query takes only the selected ids; the other query also sends the
            // primary category id. Both use Newest, since only the total is read.
            if (_parameters.IsFavorites)
                result = await _recipeService.GetFavoritesByCategoryAsync(0, activeIds, RecipeCategorySortTypes.Newest).ConfigureAwait(true);
            else
                result = await _recipeService.GetRecipesByCategoryAsync(0, _parameters.PrimaryCategoryId, activeIds, RecipeCategorySortTypes.Newest).ConfigureAwait(true);
            // A null result counts as zero recipes.
            TotalItemCount = result == null ? 0 : result.TotalCount;
            // The plural key is used for any count other than 1, so 0 and 2 get the plural form
            // and only 1 the singular.
            ShowRecipesText = _localizationService.GetString("RecipeCategoryFilterShow", "") + TotalItemCount.ToString() + (TotalItemCount != 1 ? _localizationService.GetString("RecipeCategoryFilterRecipes", "") : _localizationService.GetString("RecipeCategoryFilterRecipe", ""));

            IsBusy = false;
        }
        #endregion
    }
}
