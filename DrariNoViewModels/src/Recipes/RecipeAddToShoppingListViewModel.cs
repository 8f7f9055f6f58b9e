/*
 * Drives a popup where the user ticks recipe ingredients and adds them to the selected shopping
 * list. InitializeInternal turns the passed ingredients into display rows, ticks all of them and
 * sets the count. The checkbox commands keep CheckedCount and AllowCheckAll in step, and each
 * CheckedCount change rewrites the button text. AddToShoppingList splits the ticked rows into new
 * adhoc products and existing products whose quantity rises by one. It sends them in up to two
 * batch calls, then shows a success or failure toast and hides the popup.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System.Collections.ObjectModel;
using DrariNo.Services.Api.Lists;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using DrariNo.Services.Misc;
using DrariNo.ViewModels.Recipes.Support;
using DrariNo.Models.Recipe;
using DrariNo.Models.Lists;
using DrariNo.ViewModels.Lists.Support;

namespace DrariNo.ViewModels.Recipes
{
    public partial class RecipeAddToShoppingListViewModel : ProductViewModelBase
    {
        [ObservableProperty]
        public string _addToListButtonCopy = string.Empty;

        /// <summary>
        /// Backing field for CheckedCount; AddToShoppingList reads it directly, so it has to match
        /// the number of ticked rows.
        /// </summary>
        private int checkedCount;

        /// <summary>
        /// True while at least one row is unticked, that is, whenever CheckedCount differs from the
        /// row count.
        /// </summary>
        [ObservableProperty]
        private bool _allowCheckAll;

        /// <summary>
        /// Image file names given to every new adhoc product built in AddToShoppingList.
        /// </summary>
        private readonly string GenericImageThumb = "icon_generic_item_sm.png";
        private readonly string GenericImage = "product.png";

        public ObservableCollection<IngredientsRecipeDisplay> IngredientsRecipeDetails { get; set; } = new ObservableCollection<IngredientsRecipeDisplay>();


        public RecipeAddToShoppingListViewModel(
            INavigationService navigationService,
            IConfigurationService configurationService,
            IDynatraceService dynatraceService,
            ILocalizationService localizationService,
            IShoppingListService shoppingListService,
            ISettingsService settingsService,
            IDeviceService deviceService,
            ITimerService timerService) : base(navigationService,
                configurationService,
                dynatraceService,
                settingsService,
                shoppingListService,
                localizationService,
                timerService,
                deviceService)
        {
            // Runs the base class's shopping list load at construction, before any navigation
            // parameter arrives.
            LoadShoppingList();            
        }

        protected override async void InitializeInternal(object parameter)
        {
            base.InitializeInternal(parameter);
            // Any other parameter, null included, sends the user back via GoBack without building
            // rows.
            if (parameter is RecipeAddToShoppingListParameters parameters)
            {
                // Clearing first keeps a repeated initialisation from appending to old rows.
                IngredientsRecipeDetails.Clear();
                foreach (Ingredients ingredient in parameters.Ingredients)
                {
                    IngredientsRecipeDetails.Add(new IngredientsRecipeDisplay(ingredient));
                }
                //By Default select all ingredients
                foreach (var item in IngredientsRecipeDetails)
                {
                    item.IsCheckBoxSelected = true;
                }                
                // With every row ticked this is false; an empty ingredient list also gives false
                // because Any finds nothing.
                AllowCheckAll = IngredientsRecipeDetails.Any(x => !x.IsCheckBoxSelected);
                // Going through the property also updates the button text, e.g. 4 ingredients give
                // 4 and the AddCountItemsText format filled with 4.
                CheckedCount = IngredientsRecipeDetails.Count(x => x.IsCheckBoxSelected);
            }
            else
            {
                await GoBack();
            }
        }


        /// <summary>
        /// Handles changes in header checkbox, adds or subtracts this items from the existing count based on if changes are made in header this item is checked
        /// or unchecked respectively
        /// </summary>
        /// <param name="productDisplay"></param>
        [RelayCommand]
        private void UpdateThisItem(IngredientsRecipeDisplay productDisplay)
        {
            if (productDisplay != null)
            {
                // Relies on the row already holding its new state when the command runs: a tick
                // adds one, an untick subtracts one. E.g. 5 ticked rows, one unticked, gives 4 and
                // AllowCheckAll becomes true.
                CheckedCount += productDisplay.IsCheckBoxSelected ? 1 : -1;
                // Determine if all items are selected
                AllowCheckAll = CheckedCount != IngredientsRecipeDetails.Count;
            }
        }

        [RelayCommand]
        private void SelectAll()
        {
            UpdateSelection(true);
        }

        [RelayCommand]
        private void UnselectAll()
        {
            UpdateSelection(false);
        }

        /// <summary>
        /// Add selected ingredients to shopping list
        /// </summary>
        /// <returns></returns>
        [RelayCommand]
        public async Task AddToShoppingList()
        {
            bool? alreadyInList = false;
            bool hasIssue = false;

            // With no ticked rows or no named list selected, nothing is sent and no toast appears.
            if (checkedCount > 0 && SelectedShoppingListDisplay?.Name != null)
            {
                var itemsToAdd = new List<Product>();
                var itemsToUpdate = new List<Product>();
                foreach (IngredientsRecipeDisplay ingredients in IngredientsRecipeDetails)
                {
                    if (ingredients.IsCheckBoxSelected)
                    {
                        // Matches an existing adhoc product whose TagLine1 equals the ingredient
                        // text exactly; the first match is used.
                        Product? alreadyExistingItem = SelectedShoppingListDisplay?.AdhocProducts.Where(p => p.TagLine1 == ingredients.IngredientsValue).ToList().FirstOrDefault();

                        if (alreadyExistingItem != null)
                        {
                            // Changes the product object held by the selected list in place, then
                            // queues it for the update batch.
                            alreadyExistingItem.Quantity += 1;
                            itemsToUpdate.Add(alreadyExistingItem);
                        }
                        else
                        {
                            // A new adhoc product gets a fresh GUID id, quantity 1, the generic
                            // images and the localized generic-items category.
                            var newProduct = new Product
                            {
                                ProductId = Guid.NewGuid().ToString(),
                                TagLine1 = ingredients.IngredientsValue,
                                CreatedDate = DateTime.Now,
                                ProductWDCode = 0,
                                IsAdhoc = true,
                                Quantity = 1,
                                FrontImage = GenericImage,
                                CatDesc = _localizationService.GetString("GenericItems"),
                                CreatedBy = _settingsService.JALVIRIOMemberId,
                                FrontThumbImage = GenericImageThumb,
                            };
                            itemsToAdd.Add(newProduct);
                        }
                    }
                }
                // Batch add new items
                if (itemsToAdd.Count > 0)
                {
                    // Only a true result counts as success; null or false marks an issue.
                    alreadyInList = await _shoppingListService.AddMultipleProductsToShoppingListAsync(SelectedShoppingListDisplay.ShoppingList.Id.ToString(), itemsToAdd);
                    hasIssue = !(alreadyInList ?? false);
                }

                // Batch update existing items
                if (itemsToUpdate.Count > 0)
                {
                    alreadyInList = await _shoppingListService.UpdateMultipleProductsToShoppingListAsync(SelectedShoppingListDisplay.ShoppingList.Id.ToString(), itemsToUpdate);
                    // An earlier add failure is kept, so either batch failing leads to the failure
                    // toast, e.g. add true and update null gives hasIssue true.
                    hasIssue = hasIssue ||  !(alreadyInList ?? false);
                }

                if (!hasIssue)
                {
                    // The singular text is used only when exactly one product was sent across both
                    // batches together.
                    var successMessage = (itemsToAdd.Count + itemsToUpdate.Count) == 1
                        ? _localizationService.GetString("RecipeIngredientsAddSingleItemToList")
                        : _localizationService.GetString("RecipeIngredientsAddMultipleToListText");

                    // GoToListDetail is passed as the toast's action, so choosing it opens the
                    // list that was just changed.
                    ShowToast(ToastTypes.Success, successMessage, _localizationService.GetString("ToastMessageView"), GoToListDetail, 5);
                    await HidePopup();
                }
                else
                {
                    // The popup is hidden in both outcomes.
                    ShowToast(ToastTypes.Failure, _localizationService.GetString("RecipeIngredientsAddToListFailed"), 5);
                    await HidePopup();
                }
                itemsToAdd = null;
                itemsToUpdate = null;
            }
        }

        internal async void GoToListDetail()
        {
            // Opens the list detail page with the selected list's Id as parameter.
            await NavigateTo(NavigationKeys.Lists.ListDetail, SelectedShoppingListDisplay.ShoppingList.Id);
        }

        public int CheckedCount
        {
            get => checkedCount;
            set
            {
                SetProperty(ref checkedCount, value);
                // Exactly 1 uses the single-item text; any other count, 0 included, is formatted
                // into AddCountItemsText.
                AddToListButtonCopy = checkedCount == 1 ? _localizationService.GetString("EReceiptAddItemToList") : string.Format(_localizationService.GetString("AddCountItemsText"), checkedCount);
            }
        }

        /// <summary>
        /// Sets every row and then recounts instead of adjusting, so afterwards CheckedCount is
        /// either the row count or zero. AllowCheckAll ends false after selecting all and true
        /// after unselecting a non-empty list.
        /// </summary>
        private void UpdateSelection(bool isSelected)
        {
            foreach (IngredientsRecipeDisplay IngredientsRecipeDetail in IngredientsRecipeDetails)
            {
                IngredientsRecipeDetail.IsCheckBoxSelected = isSelected;
            }
            CheckedCount = IngredientsRecipeDetails.Count(x => x.IsCheckBoxSelected);
            // Determine if all items are selected
            AllowCheckAll = CheckedCount != IngredientsRecipeDetails.Count;
        }

        protected override async Task ChangeShoppingListAsync()
        {
            // Opens the list chooser with this screen's navigation key as the parameter, then
            // hides this popup.
            string navigationParameter = NavigationKeys.ShoppingLists.RecipeAddToShoppingList;
            await NavigateTo(NavigationKeys.ShoppingLists.ChooseShoppingList, navigationParameter);
            await HidePopup();
        }
    }

    /// <summary>
    /// Carries the recipe's ingredient list into InitializeInternal; any other parameter makes the
    /// popup go back.
    /// </summary>
    internal class RecipeAddToShoppingListParameters
    {
        public RecipeAddToShoppingListParameters(List<Ingredients> ingredients) => Ingredients = ingredients;
        public List<Ingredients> Ingredients { get; set; }
    }
}
