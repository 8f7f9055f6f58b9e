/*
 * Turns comma-separated text typed into a dialog into several ad hoc generic products and adds
 * them all at once to the active shopping list. The constructor starts LoadData, which fills
 * SelectedShoppingListDisplay from the active list. The ItemNames setter turns IsCreateEnabled on
 * or off as the user types. AddMultipleItems splits the text, builds one product per piece with
 * CreateGenericProduct, and sends analytics. It then makes a single service call, shows a success
 * or failure toast, and closes the popup.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Text.RegularExpressions;
using DrariNo.Services.Api.Lists;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using DrariNo.ViewModels.Lists.Support;
using DrariNo.ViewModels.Messages;
using DrariNo.Models.Lists;
namespace DrariNo.ViewModels.Dialogs
{
    public partial class AddMultipleItemsViewModel : ListViewModelBase
    {
        /// <summary>
        /// Only commas split items, so "milk;eggs" or text on several lines stays one item; Trim
        /// later strips only the ends.
        /// </summary>
        private static readonly char[] separator = { ',' };
        private readonly ISettingsService _settingsService;
        private readonly ISharedService _sharedService;
        private readonly ILocalizationService _localizationService;
        private readonly IShoppingListService _shoppingListService;

        [ObservableProperty]
        private bool _isCreateEnabled = false;

        [ObservableProperty]
        private ShoppingListDisplay _selectedShoppingListDisplay;

        /// <summary>
        /// Every product built here gets these same fixed image names, whatever its text.
        /// </summary>
        private readonly string GenericImage = "icon_generic_item.png";
        private readonly string GenericImageThumb = "icon_generic_item_sm.png";

        private string itemNames = string.Empty;
        public string ItemNames
        {
            get => itemNames;
            set
            {
                SetProperty(ref itemNames, value);
                // The value must not be null, because Regex.IsMatch throws on a null input. For
                // example, ", +" leaves create disabled and "milk" enables it.
                IsCreateEnabled = !EnabledItemName().IsMatch(itemNames);
            }
        }

        public AddMultipleItemsViewModel(
            INavigationService navigationService,
            IConfigurationService configurationService,
            IDynatraceService dynatraceService,
            ISettingsService settingsService,
            ISharedService sharedService,
            ILocalizationService localizationService,
            IShoppingListService shoppingListService) : base(navigationService, configurationService, dynatraceService)
        {
            _settingsService = settingsService;
            _sharedService = sharedService;
            _localizationService = localizationService;
            _shoppingListService = shoppingListService;

            LoadData();
        }
        /// <summary>
        /// Runs without being awaited from the constructor, so SelectedShoppingListDisplay stays at
        /// its default until the active list arrives; an exception here is tracked here.
        /// </summary>
        private async void LoadData()
        {
            StartIsLoading(1);
            try
            {
                ShoppingList? selectedList = await _shoppingListService.GetActiveShoppingList();
                if (selectedList != null)
                    SelectedShoppingListDisplay = new ShoppingListDisplay(selectedList);
                else
                    SelectedShoppingListDisplay = null;
            }
            catch (Exception ex)
            {
                ex.TrackError();
            }
            finally
            {
                StopIsLoading(1);
            }
        }

        [RelayCommand]
        public async Task AddMultipleItems()
        {
            WeakReferenceMessenger.Default.Send(new CloseKeyboardMessage());

            try
            {
                // A null result comes only from an exception in the split. Text that is empty or
                // only commas gives an empty list instead.
                List<string> itemList = ConvertCommaSeparatedTextToList(itemNames);

                if (itemList == null)
                {
                    ShowToast(ToastTypes.Failure, _localizationService.GetString("AddMultipleItemsParseFail"));
                    // This return sits inside the try, so it also skips HidePopup at the end and
                    // the dialog stays open.
                    return;
                }

                List<Product> products = new List<Product>();
                foreach (var item in itemList)
                {
                    // Each call makes a new Guid, so "milk,milk" gives two products with different
                    // ProductIds.
                    var product = CreateGenericProduct(item);

                    products.Add(product);
                }
                // With no list selected, the id passed on is null.
                string? shoppingListId = SelectedShoppingListDisplay?.ShoppingList.Id.ToString();

                // Both analytics events are sent before the add call, so they go out even when the
                // add later fails or throws.
                this.SendListAddProductUpdateListAnalytics(SelectedShoppingListDisplay?.ShoppingList);
                this.SendListMultiItemAnalytics();

                var addMultipleItemsToShoppingListResult = await _shoppingListService.AddMultipleProductsToShoppingListAsync(shoppingListId, products);

                if (addMultipleItemsToShoppingListResult == true)
                    ShowToast(ToastTypes.Success, _localizationService.GetString("ItemsAddedToShoppingListSuccessToastMessage"));
                else
                    ShowToast(ToastTypes.Failure, _localizationService.GetString("ItemAddedToShoppingListFailedToastMessage"));
            }
            catch (Exception ex)
            {
                ex.TrackError();
                // ex.Message shows only if the localized string has a {0} placeholder;
                // String.Format ignores arguments that are not used.
                ShowToast(ToastTypes.Failure, String.Format(_localizationService.GetString("ItemAddedToShoppingListFailedToastMessage"), ex.Message));
            }

            // Reached after success, after a failed result or after a caught exception, so the
            // popup closes in each of those cases.
            await HidePopup();
        }

        [RelayCommand]
        internal void ClearEntry() => ItemNames = string.Empty;

        /// <summary>
        /// The character class holds a comma, whitespace and a literal '+'. A match means there is
        /// no real text, so the caller negates it.
        /// </summary>
        private static Regex EnabledItemName() => new Regex(@"^[,\s+]*$");

        private static List<string>? ConvertCommaSeparatedTextToList(string commaSeparatedText)
        {
            try
            {
                // RemoveEmptyEntries drops empty pieces before trimming, so "milk, ,eggs" still
                // yields a whitespace-only entry " " trimmed to "", which is then dropped as well.
                return commaSeparatedText.Split(separator, StringSplitOptions.RemoveEmptyEntries)
                    .Select(item => item.Trim())
                    .Where(item => item.Length > 0)
                    .ToList();
            }
            catch (Exception ex)
            {
                ex.TrackError();
                return null;
            }
        }

        /// <summary>
        /// The text becomes TagLine1 unchanged. The category is the localized generic label, the
        /// quantity is 1 and the creation time is local.
        /// </summary>
        internal Product CreateGenericProduct(string itemText)
        {
            return new Product
            {
                ProductId = Guid.NewGuid().ToString(),
                TagLine1 = itemText,
                CatDesc = _localizationService.GetString("GenericItems"),
                CreatedBy = _sharedService.CustomerMemberId,
                CreatedDate = DateTime.Now,
                ProductWDCode = 0,
                IsAdhoc = true,
                Quantity = 1,
                FrontImage = GenericImage,
                FrontThumbImage = GenericImageThumb
            };
        }
    }
}
