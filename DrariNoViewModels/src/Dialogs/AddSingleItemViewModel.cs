/*
 * Adds one ad hoc generic product, typed by the user, to a shopping list, and keeps the dialog
 * open for further entries. The target list starts as the active list loaded by LoadData and can
 * be replaced by a SelectShoppingListMessage. AddItem builds the product, calls the service and
 * shows a toast, sending analytics only on success. It then clears the entry and relabels the
 * cancel button.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using System;
using System.Threading.Tasks;
using System.Text.RegularExpressions;
using DrariNo.Models.Lists;
using DrariNo.Services.Api.Lists;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using DrariNo.ViewModels.Lists.Support;
using DrariNo.ViewModels.Messages;

namespace DrariNo.ViewModels.Dialogs
{
    public partial class AddSingleItemViewModel : ListViewModelBase
    {
        private readonly ISettingsService _settingsService;
        private readonly ISharedService _sharedService;
        private readonly ILocalizationService _localizationService;
        private readonly IShoppingListService _shoppingListService;

        [ObservableProperty]
        private bool _isCreateEnabled = false;

        [ObservableProperty]
        private ShoppingListDisplay _selectedShoppingListDisplay;


        private readonly string GenericImage = "icon_generic_item.png";
        private readonly string GenericImageThumb = "icon_generic_item_sm.png";


        private string itemName = string.Empty;
        public string ItemName
        {
            get => itemName;
            set
            {
                SetProperty(ref itemName, value);
                // Same check as the multiple-item dialog: text made only of commas, whitespace or
                // '+' keeps create disabled. Clearing the entry therefore disables it again.
                IsCreateEnabled = !EnabledItemName().IsMatch(itemName);
            }
        }

        private string cancelButtonText = string.Empty;
        public string CancelButtonText
        {
            get => cancelButtonText;
            set
            {
                // PropertyChanged is raised only when the text really changes, so setting the same
                // label again does nothing visible.
                if (cancelButtonText != value)
                {
                    cancelButtonText = value;
                    OnPropertyChanged(nameof(CancelButtonText));
                }
            }
        }

        public AddSingleItemViewModel(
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

            // Each message replaces the selection. LoadData assigns only after its await, so a
            // message that arrives before the active list loads is overwritten by it.
            StrongReferenceMessenger.Default.Register<AddSingleItemViewModel, SelectShoppingListMessage>(this, (r, message) => 
                {
                    SelectedShoppingListDisplay = message.Value; 
                });

            LoadData();
        }
        /// <summary>
        /// Fire-and-forget from the constructor; the selected list is null until the awaited call
        /// completes, and an exception here is tracked here.
        /// </summary>
        private async void LoadData()
        {
            StartIsLoading(1);
            try
            {
                // Set before the await, so the label appears without waiting for the list service.
                CancelButtonText = _localizationService.GetString("Cancel");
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
        public async Task AddItem()
        {
            WeakReferenceMessenger.Default.Send(new CloseKeyboardMessage());

            try
            {
                // itemName is used as typed, without trimming, so "  milk " is stored with its
                // spaces.
                Product product = CreateGenericProduct(itemName);

                string? shoppingListId = SelectedShoppingListDisplay?.ShoppingList.Id.ToString();

                bool addItemToShoppingListResult = await _shoppingListService.AddProductToShoppingList(product, shoppingListId);

                // The analytics calls run only on success, unlike the multiple-item dialog, which
                // sends them before the add.
                if (addItemToShoppingListResult == true)
                {
                    ShowToast(ToastTypes.Success, _localizationService.GetString("ItemAddedToShoppingListSuccessToastMessage"));
                    this.SendListAddProductUpdateListAnalytics(SelectedShoppingListDisplay?.ShoppingList);
                    this.SendListGenericFabAnalytics(product);
                }
                else
                    ShowToast(ToastTypes.Failure, _localizationService.GetString("ItemAddedToShoppingListFailedToastMessage"));
            }
            catch (Exception ex)
            {
                ex.TrackError();
                ShowToast(ToastTypes.Failure, String.Format(_localizationService.GetString("ItemAddedToShoppingListFailedToastMessage"), ex.Message));
            }
            // Runs after success, failure or a caught exception. Clearing also sets
            // IsCreateEnabled back to false through the setter.
            ItemName = string.Empty;

            // The popup is not hidden here. After the first attempt, the cancel button reads as
            // "Done" so the user can add more items or leave.
            CancelButtonText = _localizationService.GetString("Done");
        }

        [RelayCommand]
        internal void ClearEntry() => ItemName = string.Empty;

        private static Regex EnabledItemName() => new Regex(@"^[,\s+]*$");

        /// <summary>
        /// Each call makes a fresh Guid, so adding the same name twice creates two separate
        /// products.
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
