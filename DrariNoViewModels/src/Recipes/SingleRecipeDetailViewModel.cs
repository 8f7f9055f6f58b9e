/*
 * Drives a single-recipe detail screen: it loads a recipe passed in by navigation, then fetches
 * its ingredients, steps and similar recipes from the recipe service, and exposes them as bindable
 * properties. Ingredients and steps load in parallel, special diets are derived from the recipe's
 * own categories, and similar recipes load last. The same loaded state (SelectedRecipe,
 * SelectedRecipeIngradients, Steps, SpecialDietCategories) feeds two output builders: a plain-text
 * body for the share sheet and an HTML document that the PDF service renders and prints. Commands
 * also save favorite and like/unlike choices and open the add-to-shopping-list popup, which is
 * reopened whenever a shopping-list change message arrives.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrariNo.Models.Recipe;
using DrariNo.Services.Api.Recipes;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using DrariNo.Services.Misc;
using DrariNo.ViewModels.Messages;
using DrariNo.ViewModels.Recipes.Support;
using System.Text;

namespace DrariNo.ViewModels.Recipes
{
    public partial class SingleRecipeDetailViewModel : ViewModelBase
    {
        #region Private Fields
        private readonly IRecipeService _recipeService;
        private readonly ILocalizationService _localizationService;
        private readonly IShareService _shareService;
        private readonly IPDFGeneratorService _pdfGeneratorService;
        private readonly ISharedService _sharedService;
        #endregion

        #region Constants
        /// <summary>
        /// Matched against each category's CategoryTypeName with both sides upper-cased, so
        /// "dietary need" or "DIETARY NEED" also count as special diets.
        /// </summary>
        public const string DIETARY_NEED = "Dietary Need"; // Constant for the dietary need category
        #endregion

        #region Observable Properties
        /// <summary>
        /// The toolkit generates a notifying IsSimilarRecipesAvailable property from this field;
        /// set by GetSimilarRecipes from whether the service returned a result.
        /// </summary>
        [ObservableProperty]
        private bool isSimilarRecipesAvailable;

        /// <summary>
        /// True when SpecialCategories holds at least one entry after GetSpecialDiets runs.
        /// </summary>
        [ObservableProperty]
        private bool _isSpecialDietVisible;

        [ObservableProperty]
        private bool _isStepsAvailable;

        /// <summary>
        /// Appended to by GetSpecialDiets with the dietary-need categories; its count drives
        /// IsSpecialDietVisible.
        /// </summary>
        [ObservableProperty]
        private List<RecipeCategory> _specialCategories;
        
        [ObservableProperty]
        private List<Ingredients> ingredients;
        
        [ObservableProperty]
        private RecipeDisplay _selectedRecipe;
        
        [ObservableProperty]
        private int index;
        
        /// <summary>
        /// Ingredients grouped by category name, keyed in order of each category's first item by
        /// ItemSeqNum; used by both the share text and the PDF.
        /// </summary>
        [ObservableProperty]
        private Dictionary<string, List<Ingredients>> _selectedRecipeIngradients;
        
        /// <summary>
        /// The same ingredients flattened into one list without grouping; this is what the
        /// shopping-list popup receives.
        /// </summary>
        [ObservableProperty]
        private List<Ingredients> ingredientsDetails;
        
        [ObservableProperty]
        private int likes;
        
        /// <summary>
        /// Nullable so that a recipe with no like state lets both RecipeLike and RecipeUnLike
        /// proceed; true blocks only liking, false blocks only unliking.
        /// </summary>
        [ObservableProperty]
        private bool? isLikedRecipe = false;
        
        [ObservableProperty]
        private int? dislikes = 0;
        
        [ObservableProperty]
        private string _ratingDisplay = string.Empty;
        
        /// <summary>
        /// Shown only when the recipe has more than one image, so a single image gets no page
        /// indicator.
        /// </summary>
        [ObservableProperty]
        private bool _isImagesIndicatorVisible;
        
        /// <summary>
        /// Steps sorted by StepID; share text and PDF number them by position rather than by
        /// StepID.
        /// </summary>
        [ObservableProperty]
        private List<Steps> steps;
        
        [ObservableProperty]
        private List<RecipeCategory> _specialDietCategories;
        
        [ObservableProperty]
        private bool _isExpanded;
        
        [ObservableProperty]
        private RecipeListResult _similarRecipe;
        #endregion

        #region Templates for Html structure
        /// <summary>
        /// Format templates filled through AppendFormat; the text is placed into the tag as is.
        /// </summary>
        const string htmlParagraph = "<p>{0}</p>";
        const string htmlList = "<ul>{0}</ul>";
        const string htmlListItem = "<li>{0}</li>";
        #endregion

        #region Constructor
        public SingleRecipeDetailViewModel(INavigationService navigationService,
                                           IConfigurationService configurationService,
                                           IDynatraceService dynatraceService,
                                           IRecipeService recipeService,
                                           ILocalizationService localizationService,
                                           IShareService shareService,
                                           IPDFGeneratorService pDFGeneratorService,
                                           ISharedService sharedService
                                           ) : base(navigationService, configurationService, dynatraceService)
        {
            // Backing fields are assigned directly, so no change notifications are raised during
            // construction; only IsSimilarRecipesAvailable goes through its generated property.
            _recipeService = recipeService;
            _localizationService = localizationService;
            _shareService = shareService;
            _pdfGeneratorService = pDFGeneratorService;
            _sharedService = sharedService;
           IsSimilarRecipesAvailable = false;
            _specialCategories = new List<RecipeCategory>();
            ingredients = new List<Ingredients>();
            index = 0;
            _selectedRecipeIngradients = new Dictionary<string, List<Ingredients>>();
            ingredientsDetails = new List<Ingredients>();
            likes = 0;
            isLikedRecipe = false;
            dislikes = 0;
            _ratingDisplay = string.Empty;
            _isImagesIndicatorVisible = false;
            steps = new List<Steps>();
             _specialDietCategories = new List<RecipeCategory>();
            _similarRecipe = new RecipeListResult();
           
        }
        #endregion

        #region Initialization Method
        /// <summary>
        /// async void, so callers cannot await loading; the properties fill in as each awaited step
        /// finishes.
        /// </summary>
        protected override async void InitializeInternal(object parameter)
        {
            base.InitializeInternal(parameter);

            // Any parameter other than SingleRecipeDetailParameters sends the user back without
            // loading anything.
            if (parameter is SingleRecipeDetailParameters param)
            {
                SelectedRecipe = param.ReceiptItemList;
                // Seeds the rating fields from the passed recipe; a null recipe leaves each at its
                // default.
                IsLikedRecipe = SelectedRecipe?.RecipeLike ?? default;
                Likes = SelectedRecipe?.Likes ?? default;
                Dislikes = SelectedRecipe?.Dislikes ?? default;
                if (!string.IsNullOrEmpty(SelectedRecipe?.RatingDisplay)) RatingDisplay = SelectedRecipe.RatingDisplay;
                IsImagesIndicatorVisible = SelectedRecipe?.RecipeImages?.Count > 1;

                // Ingredients and steps are independent service calls, so they run concurrently;
                // both must finish before special diets and similar recipes are handled.
                await Task.WhenAll(UseGetIngredientsAsync(), UseGetMakeIt());
                GetSpecialDiets();
                await GetSimilarRecipes();

                // Registered after loading so a shopping-list change message cannot open the popup
                // before IngredientsDetails is filled.
                RegisterMessageHandlers();
            }
            else
            {
                await GoBack();
                return;
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Awaits the grouped dictionary, then flattens it with SelectMany; for a null result both
        /// properties keep their previous values.
        /// </summary>
        internal async Task UseGetIngredientsAsync()
        {
            var ingradientsList = await GetIngredientsAsync();
            var listOfIngredients = ingradientsList?.SelectMany(p => p.Value).ToList();

            if (ingradientsList != null) SelectedRecipeIngradients = ingradientsList;
            if (listOfIngredients != null) IngredientsDetails = listOfIngredients;
        }

        /// <summary>
        /// With no recipe id the steps are left untouched; otherwise a missing or empty result
        /// clears them and hides the steps section.
        /// </summary>
        internal async Task UseGetMakeIt()
        {
            if (SelectedRecipe == null || string.IsNullOrEmpty(SelectedRecipe.RecipeId)) return;

            var steps = await _recipeService.GetRecipeStepsAsync(SelectedRecipe.RecipeId);
            if (steps != null && steps.Any())
            {
                IsStepsAvailable = true;
                var sortedSteps = new List<Steps>();
                // Example: StepIDs 30, 10, 20 arrive and are stored as 10, 20, 30, then numbered
                // Step 1, 2, 3 when shared or printed.
                sortedSteps.AddRange(steps.OrderBy(x => x.StepID));

                Steps = sortedSteps;
            }
            else
            {
                IsStepsAvailable = false;
                Steps = new List<Steps>();
            }
        }

        /// <summary>
        /// A null service result resets SimilarRecipe to an empty RecipeListResult rather than
        /// null, so bindings always have an object.
        /// </summary>
        internal async Task GetSimilarRecipes()
        {
            if (SelectedRecipe == null || string.IsNullOrEmpty(SelectedRecipe.RecipeId)) return;


            var similar = await _recipeService.GetSimilarRecipesAsync(SelectedRecipe.RecipeId);
            if (similar != null)
            {
                IsSimilarRecipesAvailable = true;
                SimilarRecipe = similar;
            }
            else
            {
                IsSimilarRecipesAvailable = false;
                SimilarRecipe = new RecipeListResult();
            }
        }

        /// <summary>
        /// Filters the recipe's categories down to dietary-need ones and adds them to
        /// SpecialCategories; without a recipe or categories the section is hidden.
        /// </summary>
        internal void GetSpecialDiets()
        {
            if (SelectedRecipe != null && SelectedRecipe.RecipeCategories != null)
            {
                SpecialDietCategories = SelectedRecipe.RecipeCategories.Where(x => x.CategoryTypeName.ToUpper() == DIETARY_NEED.ToUpper()).ToList();
                SpecialCategories.AddRange(SpecialDietCategories ?? new List<RecipeCategory>());
                IsSpecialDietVisible = SpecialCategories.Count != 0;
            }
            else
            {
                SpecialDietCategories = new List<RecipeCategory>();
                IsSpecialDietVisible = false;
            }
        }

        /// <summary>
        /// Returns null for a missing recipe id or an empty service result, which callers treat as
        /// nothing to update.
        /// </summary>
        internal async Task<Dictionary<string, List<Ingredients>>?> GetIngredientsAsync()
        {
            if (SelectedRecipe == null || string.IsNullOrEmpty(SelectedRecipe.RecipeId))
            {
                return null;
            }

            var ingredients = await _recipeService.GetRecipeIngredientsAsync(SelectedRecipe.RecipeId);

            if (ingredients == null || ingredients.Count == 0)
            {
                return null;
            }

            // Sorting before grouping keeps each group's items in ItemSeqNum order and orders
            // groups by their first item. Example: (1, "Sauce"), (2, "Base"), (3, "Sauce") gives
            // Sauce: [1, 3], then Base: [2].
            var groupedIngredients = ingredients
                .OrderBy(p => p.ItemSeqNum)
                .GroupBy(x => x.RecipeIngredientsCategoryName)
                .ToDictionary(gdc => gdc.Key, gdc => gdc.ToList());

            return groupedIngredients;
        }
        #endregion

        #region Commands

        /// <summary>
        /// Shares the recipe as plain text, then records the share in analytics after the share
        /// call completes.
        /// </summary>
        [RelayCommand]
        private async Task ShareRecipe(object param)
        {
            // Any of the three inputs missing means nothing is shared.
            if (SelectedRecipe == null || SelectedRecipeIngradients == null || Steps == null)
            {
                return;
            }

            string recipeText = GenerateRecipeText(SelectedRecipe, SelectedRecipeIngradients, Steps);

            await _shareService.ShareTextWithSubject(SelectedRecipe.RecipeName, recipeText, SelectedRecipe.RecipeName);
            FirebaseExtensions.SendRecipeShareAnalytics(this, SelectedRecipe.RecipeId);
        }

        #region Share Recipe
        /// <summary>
        /// Sections are added in a fixed order: recipe info, ingredients, steps, nutrition. The
        /// first call assigns body and the later ones append, so the info section must run first or
        /// it would overwrite what came before.
        /// </summary>
        private string GenerateRecipeText(RecipeDisplay? recipe, Dictionary<string, List<Ingredients>>? ingredients, List<Steps>? steps)
        {
            string body = string.Empty;
            AddRecipesInfoShare(ref body, recipe);
            AddIngredientsInfoShare(ref body, ingredients);
            AddStepsInfoShare(ref body, steps);
            AddNutritionInfo(ref body, recipe);

            return body;
        }

        /// <summary>
        /// Writes the name, the localized would-make-this line with the like percentage, prep and
        /// cook minutes, servings and, if any, the special diet names, ending with a blank line.
        /// </summary>
        private void AddRecipesInfoShare(ref string body, RecipeDisplay? recipe)
        {
            StringBuilder temp = new StringBuilder();
            temp.AppendLine(recipe.RecipeName);
            temp.AppendLine(string.Format(_localizationService.GetString("WouldMakeThis"), recipe.Recipe.PercentageLike));
            temp.AppendLine();
            temp.AppendLine($"{_localizationService.GetString("PrepTime")}: {recipe.PrepareTimeMins} {_localizationService.GetString("MinuteUOMText")}");
            temp.AppendLine($"{_localizationService.GetString("CookingTime")}: {recipe.CookTimeMins} {_localizationService.GetString("MinuteUOMText")}");
            temp.AppendLine($"{_localizationService.GetString("ServingSize")}: {recipe.Servings}");
            if (SpecialDietCategories?.Count > 0)
            {
                temp.AppendLine();
                temp.AppendLine(_localizationService.GetString("SpecialDiets"));
                foreach (var item in SpecialDietCategories)
                {
                    temp.AppendLine(item.CategoryName);
                }
            }
            temp.AppendLine();
            body = temp.ToString();
        }

        /// <summary>
        /// Skipped entirely for a null or empty dictionary; groups with a blank category name are
        /// listed without a heading line.
        /// </summary>
        private void AddIngredientsInfoShare(ref string body, Dictionary<string, List<Ingredients>>? ingredients)
        {
            if (ingredients == null || ingredients.Count == 0) return;

            StringBuilder temp = new StringBuilder();
            temp.AppendLine();
            temp.AppendLine(_localizationService.GetString("Ingredients"));

            foreach (var kvp in ingredients)
            {
                if (!string.IsNullOrWhiteSpace(kvp.Key))
                {
                    temp.AppendLine($"{kvp.Key}:");
                }

                AddIngredientsSection(kvp.Value, temp);
                temp.AppendLine();
            }
            body += temp.ToString();
        }

        /// <summary>
        /// Each item becomes one line such as "-2 cups Flour", sorted again by ItemSeqNum within
        /// its group.
        /// </summary>
        private static void AddIngredientsSection(List<Ingredients> ingredients, StringBuilder ingredientValues)
        {
            foreach (var ingredient in ingredients.OrderBy(x => x.ItemSeqNum))
            {
                ingredientValues.AppendLine($"-{ingredient.ItemQuantity} {ingredient.ItemUnitOfMeasure} {ingredient.ItemName}");
            }
        }

        /// <summary>
        /// Numbers steps from 1 in list order; the localized "Step" string is used as a format with
        /// that number.
        /// </summary>
        private void AddStepsInfoShare(ref string body, List<Steps>? steps)
        {
            if (steps == null || steps.Count == 0)
            {
                return;
            }

            StringBuilder temp = new StringBuilder();
            temp.AppendLine();
            temp.AppendLine(_localizationService.GetString("LetMakeIt"));

            int indexStep = 1;
            foreach (Steps step in steps)
            {
                temp.AppendLine(string.Format(_localizationService.GetString("Step"), indexStep));
                temp.AppendLine(step.StepDescription);
                indexStep++;
            }

            body += temp.ToString();
        }
        #endregion

        #region PDF recipe generation
        /// <summary>
        /// Builds a full HTML page: a style block setting zero margins and font size 16 for
        /// paragraphs and lists, then the same four sections as the share text, wrapped in a body
        /// element.
        /// </summary>
        private string GeneratePDFTemplate(RecipeDisplay? recipe, Dictionary<string, List<Ingredients>>? ingredients, List<Steps>? steps)
        {
            string cssStyles = "<html><style>p{margin:0;font-size:16;}ul{margin:0;font-size:16;}</style>";
            string body = string.Empty;
            AddRecipesInfo(ref body, recipe);
            AddIngredientsInfo(ref body, ingredients);
            AddStepsInfo(ref body, steps);
            AddNutritionInfo(ref body, recipe, useHtmlFormat: true);
            body = string.Format("<body>{0}</body>", body);

            return cssStyles + body + "</html>";
        }

        /// <summary>
        /// For a null recipe body is left unchanged, and the later sections still append to it.
        /// </summary>
        private void AddRecipesInfo(ref string body, RecipeDisplay? recipe)
        {
            StringBuilder content = new StringBuilder();
            if (recipe != null)
            {
                // Each line of recipe info becomes its own paragraph element, mirroring the lines
                // of the share text.
                AppendHtmlParagraph(content, recipe.RecipeName);
                var wouldMakeThisText = string.Format(_localizationService.GetString("WouldMakeThis"), recipe.Recipe.PercentageLike);
                AppendHtmlParagraph(content, wouldMakeThisText);

                var prepTimeMinText = $"{_localizationService.GetString("PrepTime")}: {recipe.PrepareTimeMins} {_localizationService.GetString("MinuteUOMText")}";
                AppendHtmlParagraph(content, prepTimeMinText);

                var cookingTimeMinText = $"{_localizationService.GetString("CookingTime")}: {recipe.CookTimeMins} {_localizationService.GetString("MinuteUOMText")}";
                AppendHtmlParagraph(content, cookingTimeMinText);

                var serveSizeText = $"{_localizationService.GetString("ServingSize")}: {recipe.Servings}";
                AppendHtmlParagraph(content, serveSizeText);

                if (SpecialDietCategories != null && SpecialDietCategories.Count > 0)
                {
                    AppendHtmlParagraph(content, _localizationService.GetString("SpecialDiets"));
                    foreach (var item in SpecialDietCategories)
                    {
                        AppendHtmlParagraph(content, item.CategoryName);
                    }
                }

                body = content.ToString();
            }
        }

        private void AppendHtmlParagraph(StringBuilder sb, string text)
        {
            sb.AppendFormat(htmlParagraph, text).AppendLine();
        }

        /// <summary>
        /// The heading and each group name are plain text lines; the group's items follow as one
        /// HTML list built by AddIngredientsSectionForPDF.
        /// </summary>
        private void AddIngredientsInfo(ref string body, Dictionary<string, List<Ingredients>>? ingredients)
        {
            if (ingredients == null || ingredients.Count == 0)
            {
                return;
            }

            StringBuilder content = new StringBuilder();
            content.AppendLine(_localizationService.GetString("Ingredients"));

            foreach (var kvp in ingredients)
            {
                if (!string.IsNullOrWhiteSpace(kvp.Key))
                {
                    content.AppendLine(kvp.Key + ":");
                }

                AddIngredientsSectionForPDF(kvp.Value, content);
                content.AppendLine();
            }
            body += content.ToString();
        }

        /// <summary>
        /// Collects one list item per ingredient in ItemSeqNum order, then wraps them all in a
        /// single list element. Example: two items give &lt;ul&gt;&lt;li&gt;2 cups
        /// Flour&lt;/li&gt;&lt;li&gt;1 tsp Salt&lt;/li&gt;&lt;/ul&gt;.
        /// </summary>
        private void AddIngredientsSectionForPDF(List<Ingredients> ingredients, StringBuilder ingradientValues)
        {
            StringBuilder tempContent = new StringBuilder();
            foreach (var ingredient in ingredients.OrderBy(x => x.ItemSeqNum))
            {
                var formattedIngredient = $"{ingredient.ItemQuantity} {ingredient.ItemUnitOfMeasure} {ingredient.ItemName}";
                tempContent.AppendFormat(htmlListItem, formattedIngredient);
            }

            ingradientValues.AppendFormat(htmlList, tempContent.ToString()).AppendLine();
        }

        /// <summary>
        /// Each step yields two paragraphs: the numbered step heading and then its description.
        /// </summary>
        private void AddStepsInfo(ref string body, List<Steps>? steps)
        {
            if (steps == null || steps.Count == 0)
            {
                return;
            }

            StringBuilder tempContent = new StringBuilder();
            tempContent.AppendLine(_localizationService.GetString("LetsMakeIt"));

            int indexStep = 1;
            foreach (Steps step in steps)
            {
                tempContent.AppendFormat(htmlParagraph, string.Format(_localizationService.GetString("Step"), indexStep)).AppendLine();
                tempContent.AppendFormat(htmlParagraph, step.StepDescription).AppendLine();
                indexStep++;
            }

            body += tempContent.ToString();
        }
        #endregion

        /// <summary>
        /// Shared by both outputs: HTML mode writes heading and text as paragraphs under the
        /// "NutritionInfo" key, plain mode adds a blank line and uses the "NutritionInfoText" key.
        /// Nothing is written when the recipe or its nutrition text is missing.
        /// </summary>
        private void AddNutritionInfo(ref string body, RecipeDisplay? recipe, bool useHtmlFormat = false)
        {
            if (recipe == null || string.IsNullOrEmpty(recipe.NutritionInfo))
            {
                return;
            }

            StringBuilder temp = new StringBuilder();

            if (useHtmlFormat)
            {
                temp.AppendFormat(htmlParagraph, _localizationService.GetString("NutritionInfo")).AppendLine();
                temp.AppendFormat(htmlParagraph, recipe.NutritionInfo).AppendLine();
            }
            else
            {
                temp.AppendLine();
                temp.AppendLine(_localizationService.GetString("NutritionInfoText"));
                temp.AppendLine(recipe.NutritionInfo);
            }

            body += temp.ToString();
        }

        /// <summary>
        /// Starts PDF creation and returns; printing happens later in PDFCreatedResponseHandler
        /// when the service reports back.
        /// </summary>
        [RelayCommand]
        private async Task PrintRecipe(object obj)
        {
            if (SelectedRecipe == null) return;

            try
            {
                FirebaseExtensions.SendRecipePrintAnalytics(this, SelectedRecipe.RecipeId);
                string htmlDoc = GeneratePDFTemplate(SelectedRecipe, SelectedRecipeIngradients, Steps);
                string fileName = "Recipe.pdf";
                // Subscribing before the call matters because CreatePDF receives the event's
                // current delegate value; reading it before subscribing would pass null or omit
                // this handler.
                PdfCreationResponse += PDFCreatedResponseHandler;
                // The file name here must match the one PDFCreatedResponseHandler prints.
                _pdfGeneratorService.CreatePDF(htmlDoc, fileName, PdfCreationResponse);
            }
            catch (Exception ex)
            {
                ex.TrackError();
                Console.WriteLine($"Error in PrintRecipe: {ex.Message}");
            }

            await Task.CompletedTask;
        }

        /// <summary>
        /// Toggles the favorite flag of the recipe passed in, not necessarily SelectedRecipe.
        /// </summary>
        [RelayCommand]
        private async Task FavoriteRecipeAsync(RecipeDisplay param)
        {
            if (param is RecipeDisplay recipe)
            {
                // The requested state is computed first; the local flag is only flipped after the
                // service confirms.
                bool newFavoriteStatus = !recipe.RecipeFavorite;

                SaveRecipeFavorites favorites = new SaveRecipeFavorites()
                {
                    RecipeFavorite = newFavoriteStatus,
                    RecipeID = recipe.RecipeId,
                    MemberID = _sharedService.CustomerMemberId,
                    RecipeFavoritesDate = DateTime.Now
                };
                try
                {
                    // Analytics is sent before the save, so it is recorded even when saving fails.
                    FirebaseExtensions.SendRecipeFavoriteAnalytics(this, recipe.RecipeId);
                    var result = await _recipeService.SaveRecipeFavoritesAsync(favorites);
                    // Only the exact string "Success" counts; any other reply or an exception
                    // shows the same failure toast for 5 seconds.
                    if (result == "Success")
                    {
                        param.RecipeFavorite = !param.RecipeFavorite;
                    }
                    else
                    {
                        ShowToast(ToastTypes.Failure, _localizationService.GetString("ErrorInApi"), 5);
                    }
                }
                catch (Exception ex)
                {
                    ex.TrackError();
                    ShowToast(ToastTypes.Failure, _localizationService.GetString("ErrorInApi"), 5);
                }
            }
        }

        [RelayCommand]
        private async Task RecipeLike()
        {
            // Already liked means nothing to send; a null state still lets the like go through.
            if (IsLikedRecipe == true) return;
            await GetRecipeLikeOrUnLike(true);

        }

        [RelayCommand]
        private async Task RecipeUnLike()
        {
            if (IsLikedRecipe == false) return;
            await GetRecipeLikeOrUnLike(false);

        }

        /// <summary>
        /// Saves the rating, and only on a "Success" reply updates the local like state and
        /// refreshes the rating display.
        /// </summary>
        private async Task GetRecipeLikeOrUnLike(bool likeOrUnLike)
        {
            if (SelectedRecipe != null && !string.IsNullOrEmpty(SelectedRecipe.RecipeId))
            {
                FirebaseExtensions.SendRecipeRatingAnalytics(this,SelectedRecipe.RecipeId, likeOrUnLike);
                var save = await _recipeService.SaveRecipeLikesAsync(SelectedRecipe.RecipeId, likeOrUnLike);
                if (save == "Success")
                {
                    IsLikedRecipe = likeOrUnLike;
                    SelectedRecipe.RecipeLike = likeOrUnLike;
                    // After saving, the recipe list is fetched and the first recipe in it replaces
                    // SelectedRecipe through UpdateRecipeData; an empty or null list leaves the
                    // just-set like state in place.
                    var result = await _recipeService.GetRecipesAsync();

                    if (result != null && result.Recipes != null && result.Recipes.Count > 0)
                    {
                        var item = result.Recipes.FirstOrDefault();

                        if (item != null) UpdateRecipeData(new RecipeDisplay(item, string.Empty));
                    }
                }
            }
        }

        /// <summary>
        /// Copies the same rating and image fields that InitializeInternal sets, so both paths keep
        /// the screen consistent.
        /// </summary>
        private void UpdateRecipeData(RecipeDisplay recipe)
        {
            SelectedRecipe = recipe;
            IsLikedRecipe = SelectedRecipe.RecipeLike;
            Likes = SelectedRecipe.Likes;
            Dislikes = SelectedRecipe.Dislikes;
            // An empty RatingDisplay leaves the previous text on screen rather than blanking it.
            if (!string.IsNullOrEmpty(SelectedRecipe?.RatingDisplay)) RatingDisplay = SelectedRecipe.RatingDisplay;
            IsImagesIndicatorVisible = SelectedRecipe?.RecipeImages?.Count > 1;
        }

        /// <summary>
        /// Handed to the PDF service, which raises it with a status value once creation finishes.
        /// </summary>
        public event PDFCreationHandler PdfCreationResponse;

        private void PDFCreatedResponseHandler(object param)
        {
            try
            {
                // Unsubscribes first so the handler runs once per print request; PrintRecipe
                // subscribes again each time.
                PdfCreationResponse -= PDFCreatedResponseHandler;

                // Only this exact message counts as success; any other value or a non-string shows
                // a failure toast.
                if (param is string message && message == "PDF created successfully")
                {
                    string fileName = "Recipe.pdf";
                    _pdfGeneratorService.PrintPDF(fileName);
                }
                else
                {
                    ShowToast(ToastTypes.Failure, "PDF creation failed or invalid response.", 5);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Error in PDFCreatedResponseHandler: {ex.Message}");
            }
        }
        
        [RelayCommand]
        private async Task GoToRecipeAddToShoppingListAsync()
        {
            // Records the recipe name; a null SelectedRecipe sends null rather than stopping the
            // command.
            FirebaseExtensions.SendRecipeAddToListAnalytics(this,SelectedRecipe?.RecipeName);
            // Passes the flattened IngredientsDetails list, so group names are not part of what
            // the popup receives.
            RecipeAddToShoppingListParameters getRecipeIngredientsDetail = new(IngredientsDetails);
            await ShowPopup(NavigationKeys.Recipes.RecipeAddToShoppingList, getRecipeIngredientsDetail, true);
        }
        #endregion

        #region Message Handlers
        /// <summary>
        /// The IsRegistered check keeps repeated initialization from adding a second handler.
        /// </summary>
        private void RegisterMessageHandlers()
        {
            if (!WeakReferenceMessenger.Default.IsRegistered<ShoppingListChangedMessage>(this))
            {
                // The weak-reference messenger does not keep this view model alive; each
                // ShoppingListChangedMessage reopens the add-to-shopping-list popup.
                WeakReferenceMessenger.Default.Register<ShoppingListChangedMessage>(this, async (_, message) =>
                {
                    await GoToRecipeAddToShoppingListAsync();
                });
            }
        }
        #endregion
    }
}
