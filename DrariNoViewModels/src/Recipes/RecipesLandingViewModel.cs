/*
 * Loads the recipe landing screen's data from the recipe service and turns it into bindable
 * properties: the recipe list, a category carousel led by an "all recipes" entry, highlighted
 * category sections, the recipe of the month and the member's favorites. InitAsync runs the loads
 * in a fixed order, because BuildCategoryData groups the recipes from GetAllRecipesAsync under the
 * categories from GetCategoryAsync. Commands toggle a favorite, open a recipe's details, open a
 * category or favorites list, and rerun the whole load on refresh. After a favorite is saved, the
 * in-memory displays are patched and the favorites are fetched again.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrariNo.Models.Recipe;
using DrariNo.Services.Api.Recipes;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using DrariNo.ViewModels.Recipes.Support;
using System.Collections.ObjectModel;

namespace DrariNo.ViewModels.Recipes;

public partial class RecipesLandingViewModel : ViewModelBase
{
    private readonly ILocalizationService _localizationService;
    private readonly IRecipeService _recipeService;
    private readonly ISharedService _sharedService;

    /// <summary>
    /// The source generator turns this into an observable RecipeOfTheMonth property. It is filled
    /// together with the separate name, time, thumbnail, rating and favorite fields below, by
    /// RecipeForTheMonth and again by SaveFavoriteAsync.
    /// </summary>
    [ObservableProperty]
    private RecipeDisplay _recipeOfTheMonth;

    /// <summary>
    /// BuildCategoryData fills this with categories two to four of the non-empty highlighted
    /// categories, so it holds at most three entries.
    /// </summary>
    [ObservableProperty]
    private List<RecipeCategoryDisplay> _remainingHighlightedRecipeCategorySections = new();

    /// <summary>
    /// Holds at most one category: the first non-empty highlighted category.
    /// </summary>
    [ObservableProperty]
    private List<RecipeCategoryDisplay> _firstHighlightedRecipeCategorySection = new();

    [ObservableProperty]
    private List<RecipeCategoryDisplay> _favoruteRecipeCategorySection = new();

    [ObservableProperty]
    private string _recipeImageThumbnail;

    [ObservableProperty]
    private string _totalTimeMins;

    [ObservableProperty]
    private string _ratingDisplay;

    [ObservableProperty]
    private bool _isFavoriteVisible;

    [ObservableProperty]
    private string _recipeName;

    /// <summary>
    /// Mirrors the favorite flag of the recipe of the month, so the view can bind to it without
    /// reaching into RecipeOfTheMonth.
    /// </summary>
    [ObservableProperty]
    private bool _recipeFavorite;

    /// <summary>
    /// Taken from the service's TotalCount, not counted from the list that was received.
    /// </summary>
    [ObservableProperty]
    private int _totalRecipes;

    public List<RecipeCategoryDisplay> Recipes { get; set; } = new();

    public ObservableCollection<RecipeDisplay> AllRecipesDisplay { get; set; } = new();

    /// <summary>
    /// Holds the same list instance as _categoryCarouselDisplays, not a copy of it.
    /// </summary>
    [ObservableProperty]
    private List<RecipeCategoryDisplay> _recipeCategoryCarouselDisplays = new();

    /// <summary>
    /// Replaced by a new list after each successful favorites fetch. When the reply has no recipes,
    /// it is cleared in place instead.
    /// </summary>
    [ObservableProperty]
    private List<RecipeDisplay> _favoriteRecipeList = new();

    [ObservableProperty]
    private List<RecipeDisplay> _currentRecipeList = new();

    /// <summary>
    /// The first five entries of FavoriteRecipeList, in the order the service returned them.
    /// </summary>
    [ObservableProperty]
    private List<RecipeDisplay> _top5favoriteRecipe = new();

    [ObservableProperty]
    private List<RecipeCategory> _dishTypes = new();

    /// <summary>
    /// A synthetic category with an empty ID, rebuilt on each load. It is the first carousel entry,
    /// and SeeAllAsync compares against it.
    /// </summary>
    [ObservableProperty]
    private RecipeCategory _allCategory;

    [ObservableProperty]
    private RecipeCategory _category;

    [ObservableProperty]
    private bool _isRefreshing;

    [ObservableProperty]
    private int recipeCount = 0;

    [ObservableProperty]
    public int _itemThreshold = 1;

    /// <summary>
    /// Read once from configuration and passed to every RecipeDisplay this class creates.
    /// </summary>
    private readonly string _recipeBaseImageUrl = string.Empty;

    /// <summary>
    /// Raw recipes from the latest non-null GetRecipesAsync reply; cleared and refilled on each
    /// load.
    /// </summary>
    private readonly List<RecipeDetail> _allRecipes = new();

    /// <summary>
    /// One display per recipe in _allRecipes. Every category list below reuses these same objects.
    /// </summary>
    private readonly List<RecipeDisplay> _allRecipeDisplays = new();

    private readonly ObservableCollection<RecipeDisplay> _selectedRecipeDisplays = new();

    private readonly List<RecipeCategory> _allCategories = new();

    /// <summary>
    /// One display per category that has recipes, with at most five recipes each. Used for the
    /// highlights and patched when a favorite changes.
    /// </summary>
    private readonly List<RecipeCategoryDisplay> _allCategoryDisplays = new();

    /// <summary>
    /// The same categories as _allCategoryDisplays, but each with its full recipe list.
    /// </summary>
    private readonly List<RecipeCategoryDisplay> _allCategoryDisplay = new();

    /// <summary>
    /// The "all" entry followed by up to five dish-type categories.
    /// </summary>
    private readonly List<RecipeCategoryDisplay> _categoryCarouselDisplays = new();

    public RecipesLandingViewModel(
        INavigationService navigationService,
        IConfigurationService configurationService,
        IDynatraceService dynatraceService,
        ILocalizationService localizationService,
        IRecipeService recipeService,
        ISharedService sharedService
        ) : base(navigationService, configurationService, dynatraceService)
    {
        _localizationService = localizationService;
        _sharedService = sharedService;
        _recipeService = recipeService;
        // The title is set from the localized "RecipeTitle" string before any data loads.
        Title = _localizationService.GetString("RecipeTitle");
        _recipeBaseImageUrl = configurationService.General.RecipeImageUrlBase;

        // Start async initialization
        InitAsync();
    }

    protected override async void OnAppearingInternal()
    {
        // Favorites are fetched again every time the page appears. A failure is only written to
        // the console and leaves the previous favorite lists in place.
        base.OnAppearingInternal();
        try
        {
            await GetRecipeFavoritesAsync();
        }
        catch (Exception ex)
        {
            Console.WriteLine($"Error loading recipe favorites: {ex.Message}");
        }
    }

    [RelayCommand]
    private async Task FavoriteRecipeAsync(RecipeDisplay param)
    {
        // The pattern match also rejects null, so a null parameter does nothing.
        if (param is RecipeDisplay recipe)
        {
            // The requested state is the inverse of the display's current flag; for example, a
            // recipe shown as not favorite is saved as true.
            var newFavoriteStatus = !recipe.RecipeFavorite;
            // The request carries the member ID from the shared service and the device's local
            // time.
            var favorites = new SaveRecipeFavorites
            {
                RecipeFavorite = newFavoriteStatus,
                RecipeID = recipe.RecipeId,
                MemberID = _sharedService.CustomerMemberId,
                RecipeFavoritesDate = DateTime.Now
            };

            // Send analytics before attempting saving, otherwise analytics will never get our if api fails.
            FirebaseExtensions.SendRecipeFavoriteAnalytics(this, recipe.RecipeId);

            try
            {
                var result = await _recipeService.SaveRecipeFavoritesAsync(favorites);

                // Only the exact reply "Success" updates local state. Any other reply, including
                // null, shows a failure toast and leaves every display unchanged.
                if (result == "Success")
                {
                    await SaveFavoriteAsync(recipe, newFavoriteStatus);
                }
                else
                {

                    ShowToast(
                          ToastTypes.Failure,
                          _localizationService.GetString("ErrorInApi"),
                          5
                        );
                }
            }
            catch (Exception ex)
            {
                ShowToast(
                          ToastTypes.Failure,
                          _localizationService.GetString("ErrorInApi"),
                          5
                        );
                Console.WriteLine($"Error saving recipe favorite: {ex.Message}");
            }
        }
    }

    [RelayCommand]
    private async Task GetRecipeDetailsAsync(RecipeDisplay recipeDisplay)
    {
        // Analytics are sent before navigating.
        FirebaseExtensions.SendRecipeDetailsAnalytics(this, recipeDisplay.RecipeId);
        // The details screen receives the tapped display wrapped in its parameter object.
        var getRecipeDetail = new SingleRecipeDetailParameters(recipeDisplay);

        await NavigateTo(NavigationKeys.Recipes.Details, getRecipeDetail);
    }

    [RelayCommand]
    private async Task RefreshAsync()
    {
        // IsRefreshing is cleared when InitAsync completes or throws.
        IsRefreshing = true;
        try
        {
            await InitAsync();
        }
        finally
        {
            IsRefreshing = false;
        }
    }

    /// <summary>
    /// The order matters: BuildCategoryData needs both the recipes and the categories already
    /// loaded. Favorites come last so their flags reflect the current data.
    /// </summary>
    private async Task InitAsync()
    {
        await GetAllRecipesAsync();
        await GetCategoryAsync();
        BuildCategoryData();
        await RecipeForTheMonth();
        await GetRecipeFavoritesAsync();
    }

    /// <summary>
    /// Returns an empty list, never null, for a null or empty input. Each recipe becomes a
    /// RecipeDisplay built with the configured image base URL.
    /// </summary>
    public List<RecipeDisplay> ConvertRecipesToRecipesDisplays(List<RecipeDetail> recipes)
    {
        var recipeDisplays = new List<RecipeDisplay>();
        if (recipes?.Count > 0)
        {
            recipes.ForEach(x =>
            {
                recipeDisplays.Add(new RecipeDisplay(x, _recipeBaseImageUrl));
            });
        }
        return recipeDisplays;
    }

    public async Task GetAllRecipesAsync()
    {
        var recipesResult = await _recipeService.GetRecipesAsync();

        // A null reply leaves the previous caches and TotalRecipes untouched.
        if (recipesResult != null)
        {
            _allRecipes.Clear();
            // A null Recipes collection is stored as empty, and the conversion below also yields
            // an empty list for it.
            _allRecipes.AddRange(recipesResult.Recipes ?? new List<RecipeDetail>());

            var recipeDisplays = ConvertRecipesToRecipesDisplays(recipesResult.Recipes);
            _allRecipeDisplays.Clear();
            _allRecipeDisplays.AddRange(recipeDisplays);

            TotalRecipes = recipesResult?.TotalCount ?? 0;
        }
    }

    private async Task GetCategoryAsync()
    {
        var categories = await _recipeService.GetCategoriesAsync();


        _allCategories.Clear();
        // A null category reply clears the cache and leaves it empty.
        _allCategories.AddRange(categories ?? new List<RecipeCategory>());
        // A new AllCategory object is built on every load, so SeeAllAsync compares against the
        // latest instance.
        AllCategory = new()
        {
            CategoryID = string.Empty,
            CategoryName = _localizationService.GetString("AllRecipes"),
            CategoryImageURL = _localizationService.GetString("IconAllRecipeCategory")
        };

        _categoryCarouselDisplays.Clear();
        // The "all" entry is always first in the carousel.
        var allCategoryDisplay = new RecipeCategoryDisplay(ConfigurationService, AllCategory, null, true);
        _categoryCarouselDisplays.Add(allCategoryDisplay);

        // Only categories whose type name matches the localized "DishType" string, ignoring case,
        // are added. At most five are taken, in service order, so the carousel holds at most six
        // entries.
        var categoryFilter = _localizationService.GetString("DishType");
        int count = 0;
        foreach (var e in _allCategories.Where(c => c?.CategoryTypeName?.Equals(categoryFilter, StringComparison.OrdinalIgnoreCase) == true).Take(5))
        {
            var recCategoryDisplay = new RecipeCategoryDisplay(ConfigurationService, e);
            _categoryCarouselDisplays.Add(recCategoryDisplay);
            count++;
            if (count >= 5)
            {
                break;
            }
        }

        RecipeCategoryCarouselDisplays = _categoryCarouselDisplays;

    }

    private async Task RecipeForTheMonth()
    {
        var recipeForMonth = await _recipeService.GetRecipeOfTheMonthAsync();
        if (recipeForMonth != null)
        {
            RecipeOfTheMonth = new RecipeDisplay(recipeForMonth, _recipeBaseImageUrl);
            RecipeName = RecipeOfTheMonth.RecipeName;
            TotalTimeMins = RecipeOfTheMonth.TotalTimeDisplay;
            RecipeImageThumbnail = RecipeOfTheMonth.RecipeImageThumbnail;
            RatingDisplay = RecipeOfTheMonth.RatingDisplay;
            RecipeFavorite = RecipeOfTheMonth.RecipeFavorite;
        }
    }

    private async Task GetRecipeFavoritesAsync()
    {
        // A null reply, or one without recipes, goes to the else branch.
        var favoriteRecipeList = await _recipeService.GetRecipeFavoritesAsync();

        if (favoriteRecipeList?.Recipes != null)
        {
            // Recreate the lists to force UI update
            var recipeDisplays = ConvertRecipesToRecipesDisplays(favoriteRecipeList.Recipes);
            FavoriteRecipeList = new List<RecipeDisplay>(recipeDisplays);
            // Taken from the newly built list, so it never holds more than five entries.
            Top5favoriteRecipe = FavoriteRecipeList.Take(5).ToList();
            // Sets RecipeFavorite to true on every favorite display and updates IsFavoriteVisible.
            UpdateFavouriteVisible(favoriteRecipeList);
        }
        else
        {
            // Cleared in place; no new list instance is assigned here.
            FavoriteRecipeList.Clear();
            Top5favoriteRecipe.Clear();
        }
        // Recomputed on both paths, so visibility always follows the final list count.
        IsFavoriteVisible = FavoriteRecipeList.Count > 0;
    }

    private void BuildCategoryData()
    {
        _allCategoryDisplays.Clear();
        _allCategoryDisplay.Clear();

        // Filter recipes that have valid category links
        var relevantRecipes = _allRecipeDisplays
            .Where(x => x.Recipe.RecipeCategories != null && x.Recipe.RecipeCategories.Any())
            .ToList();

        // Build dictionary: categoryId => List<RecipeDisplay>
        var recipesByCategory = relevantRecipes
            .SelectMany(recipe =>
                recipe.CategoryIds.Select(categoryId => new
                {
                    categoryId,
                    recipe
                }))
            .GroupBy(x => x.categoryId)
            .ToDictionary(
                g => g.Key,
                g => g.Select(x => x.recipe).ToList()
            );

        // Loop over categories and attach matching recipes
        foreach (var category in _allCategories)
        {
            // A recipe linked to several categories appears under each one, and categories with no
            // recipes are skipped. For example, if recipe A has IDs 1 and 2 and recipe B has ID 2,
            // category 1 gets [A] and category 2 gets [A, B].
            if (recipesByCategory.TryGetValue(category.CategoryID, out var matchedRecipes))
            {
                // For carousel display (limit to 5).
                var categoryDisplay = new RecipeCategoryDisplay(ConfigurationService, category);
                // The carousel copy keeps the first five matches in grouping order.
                categoryDisplay.Recipes.AddRange(matchedRecipes.Take(5));
                _allCategoryDisplays.Add(categoryDisplay);

                // For full list
                var categoryDisplayFull = new RecipeCategoryDisplay(ConfigurationService, category);
                categoryDisplayFull.Recipes.AddRange(matchedRecipes);
                _allCategoryDisplay.Add(categoryDisplayFull);
            }
        }

        // Filter and prepare for UI
        var recipeCategory = _allCategoryDisplays
            .Where(x => x.ShouldHideInCarouselBecauseEmpty == false)
            .ToList();

        // When no category qualifies, both highlighted sections keep their previous contents. With
        // six qualifying categories, the first section gets one, the remaining section gets the
        // next three, and the last two are not shown.
        if (recipeCategory.Count != 0)
        {
            FirstHighlightedRecipeCategorySection = recipeCategory.Take(1).ToList();
            RemainingHighlightedRecipeCategorySections = recipeCategory.Skip(1).Take(3).ToList();
        }
    }

    private void UpdateFavouriteVisible(RecipeListResult favoriteRecipeList)
    {

        // The only caller in this class passes a reply already checked for non-null Recipes, so
        // this branch is the one taken.
        if (favoriteRecipeList?.Recipes != null)
        {
            foreach (var item in FavoriteRecipeList)
            {
                item.RecipeFavorite = true;
            }

            IsFavoriteVisible = FavoriteRecipeList.Any();
        }
        else
        {
            IsFavoriteVisible = false;
        }
    }

    /// <summary>
    /// Applies a favorite change that has already been saved on the server.
    /// </summary>
    private async Task SaveFavoriteAsync(RecipeDisplay recipe, bool newFavoriteStatus)
    {
        // update recipe of the month
        recipe.RecipeFavorite = newFavoriteStatus;
        // For the recipe of the month, the display is fetched again instead of patched, and a null
        // reply clears it. The separate properties set in RecipeForTheMonth are refreshed too.
        if (recipe.RecipeId == RecipeOfTheMonth?.RecipeId)
        {
            // For the recipe of the month, the display is fetched again rather than patched, and
            // the saved status is forced onto the new display.
            var newRecipeOfTheMonth = await _recipeService.GetRecipeOfTheMonthAsync();
            RecipeOfTheMonth = newRecipeOfTheMonth != null ? new RecipeDisplay(newRecipeOfTheMonth, _recipeBaseImageUrl) : null;
            if (RecipeOfTheMonth != null)
            {
                RecipeOfTheMonth.RecipeFavorite = newFavoriteStatus;
                RecipeName = RecipeOfTheMonth.RecipeName;
                TotalTimeMins = RecipeOfTheMonth.TotalTimeDisplay;
                RecipeImageThumbnail = RecipeOfTheMonth.RecipeImageThumbnail;
                RatingDisplay = RecipeOfTheMonth.RatingDisplay;
            }
            RecipeFavorite = newFavoriteStatus;
        }
        // Displays are shared with _allRecipeDisplays, so a recipe listed in several categories is
        // one object. Any capped list that holds it reaches it. Favorites are then refetched.
        foreach (var categoryResult in _allCategoryDisplays)
        {
            var recipeToUpdate = categoryResult.Recipes.FirstOrDefault(item => item.RecipeId == recipe.RecipeId);

            if (recipeToUpdate != null)
            {
                recipeToUpdate.RecipeFavorite = newFavoriteStatus;
            }
        }
        //get the fav carasouls
        await GetRecipeFavoritesAsync();
    }

    [RelayCommand]
    private async Task SeeAllAsync(RecipeCategory recipeDisplay)
    {
        // Sends analytics with the category name before navigating.
        FirebaseExtensions.SendRecipeCarouselAnalytics(this, recipeDisplay.CategoryName);
        RecipeCategoryParameters parameters = new RecipeCategoryParameters(recipeDisplay)
        {
            IsAll = recipeDisplay == AllCategory,
        };

        await NavigateTo(NavigationKeys.Recipes.RecipeCategory, parameters);
    }

    [RelayCommand]
    private async Task FavoriteSeeAllAsync(List<RecipeDisplay> recipeDisplay)
    {
        // The category screen receives only the favorites flag, with no category.
        RecipeCategoryParameters parameters = new RecipeCategoryParameters
        {
            IsFavorites = true,
        };

        await NavigateTo(NavigationKeys.Recipes.RecipeCategory, parameters);
    }
}
