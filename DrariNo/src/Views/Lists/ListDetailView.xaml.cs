/*
 * Declares, on the partial ListDetailView page, a set of static accessors over a
 * ListDetailViewModel, one group per view-model member. Each group has a getter that returns the
 * value paired with a success flag, a source method that returns the view model itself, and for
 * non-command members a setter. Every getter and setter handles a null view model: getters report
 * a default value with the flag false, and setters do nothing. Commands get only getters, while
 * strings, booleans and the product collection also get setters.
 */
using Microsoft.Maui.Controls;
using DrariNo.Views;

namespace DrariNo.Views.Lists;

// Xaml Class
public partial class ListDetailView : ViewBase
{

    // Internal-Use Methods
    private static (CommunityToolkit.Mvvm.Input.AsyncRelayCommand, bool) GetGoBackCommand(DrariNo.ViewModels.Lists.ListDetailViewModel self) => self == null ? (null, false) : (self.GoBackCommand, true);
    /// <summary>
    /// A source method does no null check and no lookup: it returns the same instance passed in,
    /// null included, so it gives the object that owns GoBackCommand rather than the command
    /// itself.
    /// </summary>
    private static object GoBackCommandSource(DrariNo.ViewModels.Lists.ListDetailViewModel self) => self;
    /// <summary>
    /// The GoBack getter exposes the concrete AsyncRelayCommand type, but this getter and most
    /// other command getters expose the IAsyncRelayCommand interface; a null view model yields
    /// (null, false).
    /// </summary>
    private static (CommunityToolkit.Mvvm.Input.IAsyncRelayCommand, bool) GetToggleStoreDetailsVisibilityCommand(DrariNo.ViewModels.Lists.ListDetailViewModel self) => self == null ? (null, false) : (self.ToggleStoreDetailsVisibilityCommand, true);
    private static object ToggleStoreDetailsVisibilityCommandSource(DrariNo.ViewModels.Lists.ListDetailViewModel self) => self;
    /// <summary>
    /// For a string the first element alone cannot tell a missing view model from a null
    /// StreetAddress, since both give null. The second element separates them: (null, false) means
    /// no view model, while (null, true) means a view model whose address is null.
    /// </summary>
    private static (string, bool) GetStreetAddress(DrariNo.ViewModels.Lists.ListDetailViewModel self) => self == null ? (null, false) : (self.StreetAddress, true);
    /// <summary>
    /// Writes straight through to the view model; with no view model the value is dropped silently
    /// instead of throwing.
    /// </summary>
    private static void SetStreetAddress(DrariNo.ViewModels.Lists.ListDetailViewModel self, string value) { if (self != null) self.StreetAddress = value; }
    private static object StreetAddressSource(DrariNo.ViewModels.Lists.ListDetailViewModel self) => self;
    /// <summary>
    /// Like every command accessor here, this is read-only, so this class offers no way to replace
    /// NavigateToScannerCommand on the view model.
    /// </summary>
    private static (CommunityToolkit.Mvvm.Input.IAsyncRelayCommand, bool) GetNavigateToScannerCommand(DrariNo.ViewModels.Lists.ListDetailViewModel self) => self == null ? (null, false) : (self.NavigateToScannerCommand, true);
    private static object NavigateToScannerCommandSource(DrariNo.ViewModels.Lists.ListDetailViewModel self) => self;
    private static (CommunityToolkit.Mvvm.Input.IAsyncRelayCommand, bool) GetNavigateToProductSearchPageCommand(DrariNo.ViewModels.Lists.ListDetailViewModel self) => self == null ? (null, false) : (self.NavigateToProductSearchPageCommand, true);
    private static object NavigateToProductSearchPageCommandSource(DrariNo.ViewModels.Lists.ListDetailViewModel self) => self;
    private static (string, bool) GetShoppingListTitle(DrariNo.ViewModels.Lists.ListDetailViewModel self) => self == null ? (null, false) : (self.ShoppingListTitle, true);
    private static void SetShoppingListTitle(DrariNo.ViewModels.Lists.ListDetailViewModel self, string value) { if (self != null) self.ShoppingListTitle = value; }
    private static object ShoppingListTitleSource(DrariNo.ViewModels.Lists.ListDetailViewModel self) => self;
    private static (CommunityToolkit.Mvvm.Input.IAsyncRelayCommand, bool) GetShowManageDrawerCommand(DrariNo.ViewModels.Lists.ListDetailViewModel self) => self == null ? (null, false) : (self.ShowManageDrawerCommand, true);
    private static object ShowManageDrawerCommandSource(DrariNo.ViewModels.Lists.ListDetailViewModel self) => self;
    private static (CommunityToolkit.Mvvm.Input.IAsyncRelayCommand, bool) GetShareListCommand(DrariNo.ViewModels.Lists.ListDetailViewModel self) => self == null ? (null, false) : (self.ShareListCommand, true);
    private static object ShareListCommandSource(DrariNo.ViewModels.Lists.ListDetailViewModel self) => self;
    /// <summary>
    /// ProductCountDisplay is carried as text, not a number, so the setter stores whatever string
    /// it is given without any formatting or parsing.
    /// </summary>
    private static (string, bool) GetProductCountDisplay(DrariNo.ViewModels.Lists.ListDetailViewModel self) => self == null ? (null, false) : (self.ProductCountDisplay, true);
    private static void SetProductCountDisplay(DrariNo.ViewModels.Lists.ListDetailViewModel self, string value) { if (self != null) self.ProductCountDisplay = value; }
    private static object ProductCountDisplaySource(DrariNo.ViewModels.Lists.ListDetailViewModel self) => self;
    private static (CommunityToolkit.Mvvm.Input.IAsyncRelayCommand, bool) GetGoToMyClippedSavingsCommand(DrariNo.ViewModels.Lists.ListDetailViewModel self) => self == null ? (null, false) : (self.GoToMyClippedSavingsCommand, true);
    private static object GoToMyClippedSavingsCommandSource(DrariNo.ViewModels.Lists.ListDetailViewModel self) => self;
    private static (CommunityToolkit.Mvvm.Input.IAsyncRelayCommand, bool) GetShowAddToListDrawerCommand(DrariNo.ViewModels.Lists.ListDetailViewModel self) => self == null ? (null, false) : (self.ShowAddToListDrawerCommand, true);
    private static object ShowAddToListDrawerCommandSource(DrariNo.ViewModels.Lists.ListDetailViewModel self) => self;
    /// <summary>
    /// For booleans the null case returns default(bool), which is false, so a missing view model
    /// reads as (false, false) while a real false value reads as (false, true).
    /// </summary>
    private static (bool, bool) GetIsShowCouponEnabled(DrariNo.ViewModels.Lists.ListDetailViewModel self) => self == null ? (default(global::System.Boolean), false) : (self.IsShowCouponEnabled, true);
    private static void SetIsShowCouponEnabled(DrariNo.ViewModels.Lists.ListDetailViewModel self, bool value) { if (self != null) self.IsShowCouponEnabled = value; }
    private static object IsShowCouponEnabledSource(DrariNo.ViewModels.Lists.ListDetailViewModel self) => self;
    /// <summary>
    /// ShowCouponToggleStateCommand is typed as the synchronous IRelayCommand, as is
    /// ShowCheckItemsCommand further down, unlike the asynchronous command getters around them.
    /// </summary>
    private static (CommunityToolkit.Mvvm.Input.IRelayCommand, bool) GetShowCouponToggleStateCommand(DrariNo.ViewModels.Lists.ListDetailViewModel self) => self == null ? (null, false) : (self.ShowCouponToggleStateCommand, true);
    private static object ShowCouponToggleStateCommandSource(DrariNo.ViewModels.Lists.ListDetailViewModel self) => self;
    private static (CommunityToolkit.Mvvm.Input.IAsyncRelayCommand, bool) GetGoToFilterAndSortCommand(DrariNo.ViewModels.Lists.ListDetailViewModel self) => self == null ? (null, false) : (self.GoToFilterAndSortCommand, true);
    private static object GoToFilterAndSortCommandSource(DrariNo.ViewModels.Lists.ListDetailViewModel self) => self;
    private static (bool, bool) GetShowListView(DrariNo.ViewModels.Lists.ListDetailViewModel self) => self == null ? (default(global::System.Boolean), false) : (self.ShowListView, true);
    private static void SetShowListView(DrariNo.ViewModels.Lists.ListDetailViewModel self, bool value) { if (self != null) self.ShowListView = value; }
    private static object ShowListViewSource(DrariNo.ViewModels.Lists.ListDetailViewModel self) => self;
    /// <summary>
    /// Returns whatever ObservableCollection instance the view model currently holds: (null, false)
    /// with no view model, or (null, true) if the view model's ProductsGrouped is unset.
    /// </summary>
    private static (System.Collections.ObjectModel.ObservableCollection<DrariNo.ViewModels.Lists.Support.ProductGrouping>, bool) GetProductsGrouped(DrariNo.ViewModels.Lists.ListDetailViewModel self) => self == null ? (null, false) : (self.ProductsGrouped, true);
    /// <summary>
    /// Replaces the whole collection instance on the view model instead of merging items into the
    /// existing one, so anything still holding the old instance keeps seeing the old items.
    /// </summary>
    private static void SetProductsGrouped(DrariNo.ViewModels.Lists.ListDetailViewModel self, System.Collections.ObjectModel.ObservableCollection<DrariNo.ViewModels.Lists.Support.ProductGrouping> value) { if (self != null) self.ProductsGrouped = value; }
    private static object ProductsGroupedSource(DrariNo.ViewModels.Lists.ListDetailViewModel self) => self;
    /// <summary>
    /// ShowCheckedItemsHidden is a separate bool from ShowCheckItemsCommand below, and this setter
    /// writes the flag directly without running that command.
    /// </summary>
    private static (bool, bool) GetShowCheckedItemsHidden(DrariNo.ViewModels.Lists.ListDetailViewModel self) => self == null ? (default(global::System.Boolean), false) : (self.ShowCheckedItemsHidden, true);
    private static void SetShowCheckedItemsHidden(DrariNo.ViewModels.Lists.ListDetailViewModel self, bool value) { if (self != null) self.ShowCheckedItemsHidden = value; }
    private static object ShowCheckedItemsHiddenSource(DrariNo.ViewModels.Lists.ListDetailViewModel self) => self;
    private static (CommunityToolkit.Mvvm.Input.IRelayCommand, bool) GetShowCheckItemsCommand(DrariNo.ViewModels.Lists.ListDetailViewModel self) => self == null ? (null, false) : (self.ShowCheckItemsCommand, true);
    private static object ShowCheckItemsCommandSource(DrariNo.ViewModels.Lists.ListDetailViewModel self) => self;
    private static (bool, bool) GetShowListEmpty(DrariNo.ViewModels.Lists.ListDetailViewModel self) => self == null ? (default(global::System.Boolean), false) : (self.ShowListEmpty, true);
    private static void SetShowListEmpty(DrariNo.ViewModels.Lists.ListDetailViewModel self, bool value) { if (self != null) self.ShowListEmpty = value; }
    private static object ShowListEmptySource(DrariNo.ViewModels.Lists.ListDetailViewModel self) => self;
    /// <summary>
    /// Reads the same ToggleStoreDetailsVisibilityCommand as
    /// GetToggleStoreDetailsVisibilityCommand, so both accessor groups resolve to one command
    /// object for a given view model.
    /// </summary>
    private static (CommunityToolkit.Mvvm.Input.IAsyncRelayCommand, bool) GetEmptyListToggleStoreDetailsVisibilityCommand(DrariNo.ViewModels.Lists.ListDetailViewModel self) => self == null ? (null, false) : (self.ToggleStoreDetailsVisibilityCommand, true);
    private static object EmptyListToggleStoreDetailsVisibilityCommandSource(DrariNo.ViewModels.Lists.ListDetailViewModel self) => self;
    private static (bool, bool) GetShowStoreDetails(DrariNo.ViewModels.Lists.ListDetailViewModel self) => self == null ? (default(global::System.Boolean), false) : (self.ShowStoreDetails, true);
    private static void SetShowStoreDetails(DrariNo.ViewModels.Lists.ListDetailViewModel self, bool value) { if (self != null) self.ShowStoreDetails = value; }
    private static object ShowStoreDetailsSource(DrariNo.ViewModels.Lists.ListDetailViewModel self) => self;
    /// <summary>
    /// Reads and writes ShowStoreDetails, the same property as the group just above, so a write
    /// through either setter is seen by both getters. For example, SetStoreDetailsPanelVisible(vm,
    /// true) followed by GetShowStoreDetails(vm) returns (true, true).
    /// </summary>
    private static (bool, bool) GetStoreDetailsPanelVisible(DrariNo.ViewModels.Lists.ListDetailViewModel self) => self == null ? (default(global::System.Boolean), false) : (self.ShowStoreDetails, true);
    private static void SetStoreDetailsPanelVisible(DrariNo.ViewModels.Lists.ListDetailViewModel self, bool value) { if (self != null) self.ShowStoreDetails = value; }
    private static object StoreDetailsPanelVisibleSource(DrariNo.ViewModels.Lists.ListDetailViewModel self) => self;
    /// <summary>
    /// With vm.IsBusy set to true this returns (true, true); with a null view model it returns
    /// (false, false).
    /// </summary>
    private static (bool, bool) GetIsBusy(DrariNo.ViewModels.Lists.ListDetailViewModel self) => self == null ? (default(global::System.Boolean), false) : (self.IsBusy, true);
    private static void SetIsBusy(DrariNo.ViewModels.Lists.ListDetailViewModel self, bool value) { if (self != null) self.IsBusy = value; }
    /// <summary>
    /// Returns the view model typed as object, so a caller gets the owner of IsBusy rather than the
    /// flag's value.
    /// </summary>
    private static object IsBusySource(DrariNo.ViewModels.Lists.ListDetailViewModel self) => self;

}
