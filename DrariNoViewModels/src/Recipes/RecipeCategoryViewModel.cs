/*
 * A paged list of recipes for one category, for favorites, or for all recipes. Pages come from the
 * recipe service, starting at the number of items already loaded, and are appended to Recipes;
 * reaching the item threshold asks for the next page. The filter and sort commands keep the
 * parameter objects they pass to their screens, and UpdateInternal later reads those same objects,
 * applies a new filter or sort, and reloads from the first page. Loading only happens after
 * InitializeInternal has received RecipeCategoryParameters; any other parameter navigates back.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrariNo.Models.Recipe;
using DrariNo.Services.Api.Recipes;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using DrariNo.ViewModels.Recipes.Support;

namespace DrariNo.ViewModels.Recipes;

public partial class RecipeCategoryViewModel : ListViewModelBase
{
    private readonly ILocalizationService _localizationService;
    private readonly IRecipeService _recipeService;

    /// <summary>
    /// Stays null until InitializeInternal succeeds, and every command returns early while it is
    /// null.
    /// </summary>
    private RecipeCategoryParameters? _parameters;
    /// <summary>
    /// Set by ShowFilterAsync and cleared by UpdateInternal, so an update reloads the list once
    /// after the filter screen, whether or not IsChanged is true.
    /// </summary>
    private RecipeCategoryFilterParameters? _filterParameters;
    /// <summary>
    /// Cleared only when the returned type differs from _sortType, so an unchanged sort object is
    /// checked again on later updates.
    /// </summary>
    private RecipeCategorySortParameters? _sortParameters;

    private List<string> _activeFilterCategoryIds;
    private RecipeCategorySortTypes _sortType;
    /// <summary>
    /// Reset to zero on each reload; while it is zero, the end-of-list check in GetMoreRecipesAsync
    /// never stops a fetch.
    /// </summary>
    private int _totalItems;
    /// <summary>
    /// Offset passed to the service, kept equal to Recipes.Count after each page that returns
    /// recipes.
    /// </summary>
    private int _itemCount;

    [ObservableProperty] private string _recipeCountText;
    [ObservableProperty] private string _filterText;
    [ObservableProperty] private string _sortText;

    public RecipeCategoryViewModel(
        INavigationService navigationService,
        IConfigurationService configurationService,
        IDynatraceService dynatraceService,
        ILocalizationService localizationService,
        IRecipeService recipeService)
        : base(navigationService, configurationService, dynatraceService)
    {
        _localizationService = localizationService;
        _recipeService = recipeService;

        _activeFilterCategoryIds = [];
        _sortType = RecipeCategorySortTypes.RecipeCategorySortDate;
        _totalItems = 0;
        _itemCount = 0;

        Recipes = [];
        ItemThreshold = 1;

        _recipeCountText = string.Empty;
        _filterText = string.Empty;
        _sortText = string.Empty;
    }

    /// <summary>
    /// The title prefers IsAll over IsFavorites, then falls back to the category name or empty. The
    /// sort resets to date on every initialization, while the active filter IDs carry over.
    /// </summary>
    protected override async void InitializeInternal(object? parameter)
    {
        base.InitializeInternal(parameter);

        if (parameter is RecipeCategoryParameters parameters)
        {
            _parameters = parameters;

            if (parameters.IsAll)
                Title = _localizationService.GetString("AllRecipes", "All Recipes");
            else if (parameters.IsFavorites)
                Title = _localizationService.GetString("YourFavorites", "Your Favorites");
            else
                Title = parameters.Category?.CategoryName ?? string.Empty;

            SetFilterText();

            _sortType = RecipeCategorySortTypes.RecipeCategorySortDate;

            SetSortText();

            await InitializeData();
        }
        else
        {
            await GoBack();
        }
    }

    protected override async void UpdateInternal()
    {
        base.UpdateInternal();

        if (_filterParameters is not null)
        {
            if (_filterParameters.IsChanged)
            {
                _activeFilterCategoryIds = _filterParameters.ActiveCategoryIds;
                SetFilterText();
            }

            _filterParameters = null;
            await InitializeData();
        }

        if (_sortParameters is not null && _sortParameters.Type != _sortType)
        {
            _sortType = _sortParameters.Type;
            SetSortText();
            _sortParameters = null;
            await InitializeData();
        }
    }

    /// <summary>
    /// Clearing the counters and the list makes the next fetch start at offset zero.
    /// </summary>
    internal async Task InitializeData()
    {
        _totalItems = 0;
        _itemCount = 0;
        Recipes.Clear();

        await GetMoreRecipesAsync();
    }

    public ObservableCollection<RecipeDisplay> Recipes { get; }
    public int ItemThreshold { get; }

    [RelayCommand]
    private async Task ShowFilterAsync()
    {
        if (_parameters is null)
            return;

        _filterParameters = new RecipeCategoryFilterParameters(
            _parameters.Category?.CategoryID,
            _parameters.IsFavorites,
            _parameters.IsAll);

        // Copies the current IDs into the object's own list, and UpdateInternal later adopts that
        // list when IsChanged is set.
        _filterParameters.ActiveCategoryIds.AddRange(_activeFilterCategoryIds);

        await NavigateTo(NavigationKeys.Recipes.RecipeCategoryFilter, _filterParameters);
    }

    [RelayCommand]
    private async Task ShowSortAsync()
    {
        if (_parameters is null)
            return;

        // Favorites and all-recipes views have no category, so an empty ID is passed.
        if (!string.IsNullOrEmpty(_parameters?.Category?.CategoryID))
            _sortParameters = new RecipeCategorySortParameters(_sortType, _parameters.Category.CategoryID);
        else
            _sortParameters = new RecipeCategorySortParameters(_sortType, string.Empty);

        await NavigateTo(NavigationKeys.Recipes.RecipeCategorySort, _sortParameters);
    }

    [RelayCommand]
    private async Task ShowDetailAsync(RecipeDisplay recipeDisplay)
    {
        this.SendRecipeDetailsAnalytics(recipeDisplay.RecipeId);
        var getRecipeDetail = new SingleRecipeDetailParameters(recipeDisplay);
        await NavigateTo(NavigationKeys.Recipes.Details, getRecipeDetail);
    }

    [RelayCommand]
    private async Task ItemThresholdReachedAsync()
    {
        await GetMoreRecipesAsync();
    }

    [RelayCommand]
    private async Task GetMoreRecipesAsync()
    {
        if (_parameters is null)
            return;

        // Stops paging once the loaded count reaches a known, nonzero total.
        if (_totalItems != 0 &&
            Recipes.Count >= _totalItems)
            return;

        IsBusy = true;

        try
        {
            RecipeListResult result;

            if (_parameters.IsFavorites)
            {
                result = await _recipeService.GetFavoritesByCategoryAsync(
                    _itemCount,
                    _activeFilterCategoryIds,
                    _sortType);
            }
            else
            {
                result = await _recipeService.GetRecipesByCategoryAsync(
                    _itemCount,
                    _parameters.Category?.CategoryID,
                    _activeFilterCategoryIds,
                    _sortType);
            }

            // A null result or null recipe list leaves the list and counters unchanged.
            if (result is not null &&
                result.Recipes is not null)
            {
                foreach (var recipe in result.Recipes)
                {
                    Recipes.Add(new RecipeDisplay(recipe, ConfigurationService.General.RecipeImageUrlBase));
                }

                // Example: after a first page of 20 recipes, the next request starts at offset 20.
                _itemCount = Recipes.Count;

                // The singular or plural key is picked by the number loaded so far, while the
                // number shown is result.TotalCount.
                RecipeCountText = $"{result.TotalCount} {_localizationService.GetString((_itemCount == 1 ? "RecipeCategoryFilterRecipe" : "RecipeCategoryFilterRecipes"), "")}";
            }
        }
        catch (Exception ex)
        {
            // Errors are tracked and swallowed, and IsBusy is reset after the try block either
            // way.
            ex.TrackError();
        }

        IsBusy = false;
    }

    internal void SetFilterText()
    {
        // Example: three active category IDs give "Filters (3)".
        FilterText = "Filters";

        if (_activeFilterCategoryIds.Count > 0)
        {
            FilterText += $" ({_activeFilterCategoryIds.Count})";
        }
    }

    internal void SetSortText()
    {
        // The key joins a prefix with the enum name, so RecipeCategorySortDate looks up
        // "RecipeCategorySortRecipeCategorySortDate".
        SortText = _localizationService.GetString($"RecipeCategorySort{_sortType}", "");
    }
}

/// <summary>
/// IsAll and IsFavorites are set by the caller; Category can only be set through the constructor.
/// </summary>
internal class RecipeCategoryParameters
{
    public RecipeCategoryParameters()
    { }

    public RecipeCategoryParameters(RecipeCategory category)
    {
        Category = category;
    }

    public bool IsAll { get; set; }
    public bool IsFavorites { get; set; }
    public RecipeCategory? Category { get; private set; }
}
