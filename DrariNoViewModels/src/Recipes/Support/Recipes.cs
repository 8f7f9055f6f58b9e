/*
 * Display and filter models for the recipe screens, built on the toolkit's observable base.
 * RecipeCategoryDisplay picks an icon URL for a category and holds its recipes. RecipesFromList
 * selects recipes by category ID and returns them as shallow copies. RecipeDisplay wraps a recipe
 * detail with read-through properties and formatted time, rating and image text. Filter and sort
 * options carry a selected flag, and a category group counts its selected options by listening to
 * each option's change events.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using DrariNo.Models.Recipe;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using DrariNo.Services.Configuration;

namespace DrariNo.ViewModels.Recipes.Support
{
    [ExcludeFromCodeCoverage(Justification = "Data model")]
    public partial class RecipeCategoryDisplay : ObservableObject 
    {
        [ObservableProperty]
        private RecipeCategory _original;

        [ObservableProperty]
        private string _icon;
        
        public ObservableCollection<RecipeDisplay> Recipes { get; } = new ObservableCollection<RecipeDisplay>();
        
        public RecipeCategoryDisplay(IConfigurationService configurationService, RecipeCategory recipeCategory, List<RecipeDisplay>? recipes = null, bool isLibraryAsset = false)
        {
            Original = recipeCategory;
            
            // We will use the thumbnail for categories in the list and the full-size for items in the library
            string? iconUrl = isLibraryAsset ? Original?.CategoryImageURL : Original?.CategoryImageThumbnail;
            // Falls back to the configured default when the chosen URL is null or empty, which
            // includes the case where recipeCategory is null.
            Icon = string.IsNullOrEmpty(iconUrl) ? configurationService.General.DefaultRecipeCategoryImage : iconUrl;
            
            // A null or empty list leaves Recipes empty, so ShouldHideInCarouselBecauseEmpty
            // becomes true.
            if (recipes != null && recipes.Any())
            {
                Recipes.AddRange(recipes);
            }
        }
        
        public string? CategoryName => Original?.CategoryName;
        
        public bool ShouldHideInCarouselBecauseEmpty => this.Recipes.Count() == 0;
        
        /// <summary>
        /// Returns copies of the recipes whose category list contains categoryID and skips recipes
        /// with no category list. Any exception, such as a null recipes argument, yields null
        /// instead of an empty list, so callers must handle both results.
        /// </summary>
        public static List<RecipeDisplay>? RecipesFromList(string categoryID, List<RecipeDisplay> recipes)
        {
            try
            {
                var result = new List<RecipeDisplay>();
                
                recipes.ForEach(recipe =>
                {
                    if (recipe.RecipeCategories is not null && recipe.RecipeCategories.Exists(x => x.CategoryID == categoryID))
                    {
                        result.Add(recipe.Clone());
                    }
                });
                
                return result;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
    
    [ExcludeFromCodeCoverage(Justification = "Data model")]
    public partial class RecipeDisplay : ObservableObject, INotifyPropertyChanged
    {
        /// <summary>
        /// Prefix joined to the first image's relative URL in RecipeImageThumbnail.
        /// </summary>
        internal string _recipeImageBaseUrl;
        
        public List<string> CategoryIds { get; } = new List<string>();

        [ObservableProperty]
        public RecipeDetail recipe;

        /// <summary>
        /// Fills CategoryIds once from the detail's categories and skips null or empty IDs;
        /// assigning Recipe later does not update it. The recipe argument must not be null, because
        /// its categories are read directly.
        /// </summary>
        public RecipeDisplay(RecipeDetail recipe, string recipeImageBaseUrl)
        {
            _recipeImageBaseUrl = recipeImageBaseUrl;
            
            Recipe = recipe;
            
            if (recipe.RecipeCategories != null)
            {
                foreach (var recipeCategory in recipe.RecipeCategories)
                {
                    if (!string.IsNullOrEmpty(recipeCategory.CategoryID)) CategoryIds.Add(recipeCategory.CategoryID);
                }
            }
        }

        public string? RecipeId => Recipe?.RecipeId;
        
        public string? RecipeName => Recipe?.RecipeName;
        
        public bool? IsActive => Recipe?.IsActive;
        
        public string? DateAdded => Recipe?.DateAdded;
        
        public string? PrepareTimeMins => Recipe?.PrepareTimeMins;
        
        public string? CookTimeMins => Recipe?.CookTimeMins;
        
        public int? Servings => Recipe?.Servings;
        
        public string? TotalTimeMins => Recipe?.TotalTimeMins;

        public string? NutritionInfo => Recipe?.NutritionInfo;

        public string? SetDateFeaturedRecipe => Recipe?.SetDateFeaturedRecipe;

        /// <summary>
        /// Requires a non-null Recipe, unlike the null-tolerant properties around it.
        /// </summary>
        public bool IsFeaturedRecipe => Recipe.IsFeaturedRecipe;

        public List<RecipeCategory>? RecipeCategories => Recipe?.RecipeCategories;

        public List<RecipeImage>? RecipeImages => Recipe?.RecipeImages;

        public List<RecipeBanner>? RecipeBanners => Recipe?.RecipeBanners;

        public bool RecipeFavorite
        {
            // Like IsFeaturedRecipe, both accessors require a non-null Recipe.
            get => Recipe.RecipeFavorite;
            set
            {
                Recipe.RecipeFavorite = value;
                // Raises the toolkit's notification; the PropertyChanged event declared below
                // forwards subscriptions to it.
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// Hides the base event, and its accessors add and remove handlers on the base event, so
        /// subscribers through either type get the same notifications.
        /// </summary>
        public new event PropertyChangedEventHandler PropertyChanged
        {
            add => base.PropertyChanged += value;
            remove => base.PropertyChanged -= value;
        }

        protected void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            OnPropertyChanged(propertyName);
        }

        public bool? RecipeLike
        {
            get => Recipe?.RecipeLike;
            // Writes straight to the model without raising a change notification, unlike
            // RecipeFavorite.
            set => Recipe.RecipeLike = value;
        }
        
        /// <summary>
        /// For example, "45" gives " 45 min • ", exactly "60" stays in minutes, and "90" gives "
        /// 1.5 hr • ". Blank or non-numeric text gives null.
        /// </summary>
        public string TotalTimeDisplay
        {
            get
            {
                if (string.IsNullOrWhiteSpace(TotalTimeMins)) return null;
                
                int minutes;
                if (!int.TryParse(TotalTimeMins, out minutes)) return null;
                return minutes <= 60 ? $" {minutes} min • " : $" {Math.Round(minutes / 60.0, 1)} hr • ";
            }
        }

        public List<RecipeCategory> RecipeDietaryCategoriesWithImage
        {
            get
            {
                if (RecipeCategories == null) return new List<RecipeCategory>();
                
                // Builds a new list on each read, keeping categories that have an image URL and
                // whose type name equals "Dietary Need" exactly.
                return RecipeCategories.FindAll(x => !string.IsNullOrEmpty(x.CategoryImageURL) && x.CategoryTypeName == "Dietary Need");
            }
        }

        public string RecipeImageThumbnail
        {
            get
            {
                // Returned when there are no images or the first image has no URL; later images
                // are never checked.
                var defaultImagePlaceholder = "https://via.placeholder.com/375x272";
                if (RecipeImages?.Count > 0)
                {
                    var recipeImage = RecipeImages[0];
                    if (recipeImage.RecipeImageURL != null)
                    {
                        // Plain concatenation, so the base URL and the relative path must supply
                        // any separator between them.
                        return _recipeImageBaseUrl + recipeImage.RecipeImageURL;
                    }
                }
                return defaultImagePlaceholder;
            }
        }

        public int Likes
        {
            // A missing Recipe or Likes value reads as 0, and sets are ignored while Recipe is
            // null.
            get => Recipe?.Likes ?? 0;
            set
            {
                if (Recipe != null)
                {
                    Recipe.Likes = value;
                }
            }
        }

        public int? Dislikes
        {
            get => Recipe?.Dislikes;
            set
            {
                if (Recipe != null)
                {
                    Recipe.Dislikes = value;
                }
            }
        }

        public string RatingDisplay
        {
            get
            {
                // A PercentageLike of 87 shows " 87 %"; without a Recipe or a value the result is
                // null.
                if (Recipe != null && Recipe.PercentageLike.HasValue)
                {
                    return $" {Recipe.PercentageLike.Value} %";
                }
                return null;
            }
        }
        
        public RecipeDisplay Clone()
        {
            // The copy is shallow, so it shares its RecipeDetail and its CategoryIds list with the
            // source; a favorite set on one shows on the other.
            return (RecipeDisplay)MemberwiseClone();
        }
    }
    
    public partial class RecipeFilterOption : ObservableObject
    {
        [ObservableProperty]
        private string _name;
        
        public RecipeCategory Category { get; private set; }

        [ObservableProperty]
        private bool _isSelected;
        
        public RecipeFilterOption(RecipeCategory category)
        {
            Category = category;
            // A missing category name shows as empty text, and category itself must not be null.
            Name = category.CategoryName ?? string.Empty;
        }
    }

    [ExcludeFromCodeCoverage(Justification = "Data model")]
    public partial class RecipeSortOption : ObservableObject
    {
        [ObservableProperty]
        private bool _isSelected;
        
        public RecipeSortOption(string caption, RecipeCategorySortTypes type, bool isSelected = false)
        {
            Caption = caption;
            Type = type;
            IsSelected = isSelected;
        }

        public string Caption { get; set; }
        public RecipeCategorySortTypes Type { get; set; }
        
        /// <summary>
        /// Call this on every option with the active sort type so that only the matching option
        /// stays selected.
        /// </summary>
        public void UpdateSelectedState(RecipeCategorySortTypes sortType)
        {
            IsSelected = Type == sortType;
        }
    }

    public partial class RecipeCategoryGroupDisplay : ObservableObject
    {
        public string Name { get; }
        
        public bool IsVisible { get; set; }
        
        public ObservableCollection<RecipeFilterOption> Categories { get; }
        
        [ObservableProperty]
        private int _count;

        public RecipeCategoryGroupDisplay(string name)
        {
            Name = name;
            IsVisible = true;
            Categories = new ObservableCollection<RecipeFilterOption>();
            // Sets the field directly, so no change notification is raised during construction.
            _count = 0;
        }

        public void AddOption(RecipeFilterOption option)
        {
            // Any property change on the option triggers a recount, not only a change to
            // IsSelected.
            option.PropertyChanged += OnPropertyChanged;
            Categories.Add(option);
        }

        private void OnPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            // Recounts the whole collection each time; three options with two selected gives 2.
            Count = Categories.Count(c => c.IsSelected);
        }
    }
}
