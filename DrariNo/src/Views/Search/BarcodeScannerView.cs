/*
 * Static accessor groups serve the bindings on the barcode scanner page, each tied to one member
 * of BarcodeScannerViewModel. Each numbered group belongs to one binding. GetBindingValueN reads
 * the value and pairs it with a flag saying whether the path resolved. SetBindingValueN, where
 * present, writes a value back into the view model. GetBindingSourceN hands back the object the
 * path starts from. The methods keep no state and share nothing but the view model instance passed
 * to them, so they can be called in any order.
 */
using Microsoft.Maui.Controls.Xaml;

namespace DrariNo.Views.Search;

/// <summary>
/// Represents the view for barcode scanner.
/// </summary>
public partial class BarcodeScannerView : ViewBase {
	/// <summary>
	/// When the view model is present this returns (IsScanning, true). When it is null it returns
	/// default, which is (false, false), so a caller can tell an unresolved source from a real
	/// false value.
	/// </summary>
	private static (bool, bool) GetBindingValue0(ViewModels.Search.BarcodeScannerViewModel? it) { if (it is ViewModels.Search.BarcodeScannerViewModel viewModel) return (viewModel.IsScanning, true); return default; }
	/// <summary>
	/// Writes back only when a view model is present; a null source makes this a no-op rather than
	/// an exception.
	/// </summary>
	private static void SetBindingValue0(ViewModels.Search.BarcodeScannerViewModel? it, bool v) { if (it is ViewModels.Search.BarcodeScannerViewModel viewModel) viewModel.IsScanning = v; }
	private static object? GetBindingSource0(ViewModels.Search.BarcodeScannerViewModel? it) => it;

	/// <summary>
	/// This is a second, separate binding to IsScanning with its own accessors. Its behaviour
	/// matches the first group exactly.
	/// </summary>
	private static (bool, bool) GetBindingValue1(ViewModels.Search.BarcodeScannerViewModel? it) { if (it is ViewModels.Search.BarcodeScannerViewModel viewModel) return (viewModel.IsScanning, true); return default; }
	private static void SetBindingValue1(ViewModels.Search.BarcodeScannerViewModel? it, bool v) { if (it is ViewModels.Search.BarcodeScannerViewModel viewModel) viewModel.IsScanning = v; }
	private static object? GetBindingSource1(ViewModels.Search.BarcodeScannerViewModel? it) => it;

	/// <summary>
	/// Commands are only read, so this group has no setter. A null view model yields (null, false).
	/// </summary>
	private static (CommunityToolkit.Mvvm.Input.AsyncRelayCommand?, bool) GetBindingValue2(ViewModels.Search.BarcodeScannerViewModel? it) { if (it is ViewModels.Search.BarcodeScannerViewModel viewModel) return (viewModel.GoBackCommand, true); return default; }
	private static object? GetBindingSource2(ViewModels.Search.BarcodeScannerViewModel? it) => it;

	private static (bool, bool) GetBindingValue3(ViewModels.Search.BarcodeScannerViewModel? it) { if (it is ViewModels.Search.BarcodeScannerViewModel viewModel) return (viewModel.HasProduct, true); return default; }
	private static void SetBindingValue3(ViewModels.Search.BarcodeScannerViewModel? it, bool v) { if (it is ViewModels.Search.BarcodeScannerViewModel viewModel) viewModel.HasProduct = v; }
	private static object? GetBindingSource3(ViewModels.Search.BarcodeScannerViewModel? it) => it;

	/// <summary>
	/// CanChangeList follows the same pattern of a pair plus a two-way setter as the other flags.
	/// </summary>
	private static (bool, bool) GetBindingValue4(ViewModels.Search.BarcodeScannerViewModel? it) { if (it is ViewModels.Search.BarcodeScannerViewModel viewModel) return (viewModel.CanChangeList, true); return default; }
	private static void SetBindingValue4(ViewModels.Search.BarcodeScannerViewModel? it, bool v) { if (it is ViewModels.Search.BarcodeScannerViewModel viewModel) viewModel.CanChangeList = v; }
	private static object? GetBindingSource4(ViewModels.Search.BarcodeScannerViewModel? it) => it;

	/// <summary>
	/// The path has two steps, and both must be non-null. With a view model whose
	/// SelectedShoppingListDisplay is null, the result is (null, false), the same as for a missing
	/// view model. With a selected list named "Weekly", the result is ("Weekly", true).
	/// </summary>
	private static (string?, bool) GetBindingValue5(ViewModels.Search.BarcodeScannerViewModel? it) { if (it is ViewModels.Search.BarcodeScannerViewModel && it.SelectedShoppingListDisplay is ViewModels.Lists.Support.ShoppingListDisplay list) return (list.Name, true); return default; }
	/// <summary>
	/// The value lands on the selected list's Name, not on the view model. If no list is selected,
	/// the write is skipped.
	/// </summary>
	private static void SetBindingValue5(ViewModels.Search.BarcodeScannerViewModel? it, string? v) { if (it is ViewModels.Search.BarcodeScannerViewModel && it.SelectedShoppingListDisplay is ViewModels.Lists.Support.ShoppingListDisplay list) list.Name = v; }
	private static object? GetBindingSource5(ViewModels.Search.BarcodeScannerViewModel? it) => it;
	/// <summary>
	/// Returns the intermediate list object rather than the view model, so this path has two
	/// sources: the view model and the list it currently points at.
	/// </summary>
	private static object? GetBindingSource5List(ViewModels.Search.BarcodeScannerViewModel? it) => it!.SelectedShoppingListDisplay;

	private static (CommunityToolkit.Mvvm.Input.AsyncRelayCommand?, bool) GetBindingValue6(ViewModels.Search.BarcodeScannerViewModel? it) { if (it is ViewModels.Search.BarcodeScannerViewModel viewModel) return (viewModel.ChangeShoppingListCommand, true); return default; }
	private static object? GetBindingSource6(ViewModels.Search.BarcodeScannerViewModel? it) => it;

	/// <summary>
	/// SearchResult may legitimately be null. A present view model with no result gives (null,
	/// true), which differs from the (null, false) returned for a missing view model.
	/// </summary>
	private static (ViewModels.Lists.Support.ProductDisplay?, bool) GetBindingValue7(ViewModels.Search.BarcodeScannerViewModel? it) { if (it is ViewModels.Search.BarcodeScannerViewModel viewModel) return (viewModel.SearchResult, true); return default; }
	private static void SetBindingValue7(ViewModels.Search.BarcodeScannerViewModel? it, ViewModels.Lists.Support.ProductDisplay? v) { if (it is ViewModels.Search.BarcodeScannerViewModel viewModel) viewModel.SearchResult = v; }
	private static object? GetBindingSource7(ViewModels.Search.BarcodeScannerViewModel? it) => it;

	/// <summary>
	/// Identity accessor: it returns its input unchanged with true, even when the input is null,
	/// for a binding whose target is the product item itself.
	/// </summary>
	private static (ViewModels.Lists.Support.ProductDisplay?, bool) GetBindingValue8(ViewModels.Lists.Support.ProductDisplay? it) => (it, true);

	/// <summary>
	/// ScanCommand is read by four separate bindings, and each has its own identical getter and
	/// source pair.
	/// </summary>
	private static (CommunityToolkit.Mvvm.Input.IRelayCommand?, bool) GetBindingValue9(ViewModels.Search.BarcodeScannerViewModel? it) { if (it is ViewModels.Search.BarcodeScannerViewModel viewModel) return (viewModel.ScanCommand, true); return default; }
	private static object? GetBindingSource9(ViewModels.Search.BarcodeScannerViewModel? it) => it;

	/// <summary>
	/// HasNoProduct is two-way like the other flags. Its setter assigns the view model property
	/// directly, with no check against HasProduct.
	/// </summary>
	private static (bool, bool) GetBindingValue10(ViewModels.Search.BarcodeScannerViewModel? it) { if (it is ViewModels.Search.BarcodeScannerViewModel viewModel) return (viewModel.HasNoProduct, true); return default; }
	private static void SetBindingValue10(ViewModels.Search.BarcodeScannerViewModel? it, bool v) { if (it is ViewModels.Search.BarcodeScannerViewModel viewModel) viewModel.HasNoProduct = v; }
	private static object? GetBindingSource10(ViewModels.Search.BarcodeScannerViewModel? it) => it;

	private static (CommunityToolkit.Mvvm.Input.IRelayCommand?, bool) GetBindingValue11(ViewModels.Search.BarcodeScannerViewModel? it) { if (it is ViewModels.Search.BarcodeScannerViewModel viewModel) return (viewModel.ScanCommand, true); return default; }
	private static object? GetBindingSource11(ViewModels.Search.BarcodeScannerViewModel? it) => it;

	/// <summary>
	/// HasNoCoupon follows the same pattern as HasNoProduct: false with an unresolved flag when the
	/// view model is missing.
	/// </summary>
	private static (bool, bool) GetBindingValue12(ViewModels.Search.BarcodeScannerViewModel? it) { if (it is ViewModels.Search.BarcodeScannerViewModel viewModel) return (viewModel.HasNoCoupon, true); return default; }
	private static void SetBindingValue12(ViewModels.Search.BarcodeScannerViewModel? it, bool v) { if (it is ViewModels.Search.BarcodeScannerViewModel viewModel) viewModel.HasNoCoupon = v; }
	private static object? GetBindingSource12(ViewModels.Search.BarcodeScannerViewModel? it) => it;

	private static (CommunityToolkit.Mvvm.Input.IRelayCommand?, bool) GetBindingValue13(ViewModels.Search.BarcodeScannerViewModel? it) { if (it is ViewModels.Search.BarcodeScannerViewModel viewModel) return (viewModel.ScanCommand, true); return default; }
	private static object? GetBindingSource13(ViewModels.Search.BarcodeScannerViewModel? it) => it;

	/// <summary>
	/// HasClippedCoupon is read and written as a plain boolean. Any coupon logic lives behind the
	/// view model property.
	/// </summary>
	private static (bool, bool) GetBindingValue14(ViewModels.Search.BarcodeScannerViewModel? it) { if (it is ViewModels.Search.BarcodeScannerViewModel viewModel) return (viewModel.HasClippedCoupon, true); return default; }
	private static void SetBindingValue14(ViewModels.Search.BarcodeScannerViewModel? it, bool v) { if (it is ViewModels.Search.BarcodeScannerViewModel viewModel) viewModel.HasClippedCoupon = v; }
	private static object? GetBindingSource14(ViewModels.Search.BarcodeScannerViewModel? it) => it;

	private static (CommunityToolkit.Mvvm.Input.IRelayCommand?, bool) GetBindingValue15(ViewModels.Search.BarcodeScannerViewModel? it) { if (it is ViewModels.Search.BarcodeScannerViewModel viewModel) return (viewModel.ScanCommand, true); return default; }
	private static object? GetBindingSource15(ViewModels.Search.BarcodeScannerViewModel? it) => it;

	/// <summary>
	/// IsBusy can be both read and set through this binding. A write from the view reaches the view
	/// model unchanged.
	/// </summary>
	private static (bool, bool) GetBindingValue16(ViewModels.Search.BarcodeScannerViewModel? it) { if (it is ViewModels.Search.BarcodeScannerViewModel viewModel) return (viewModel.IsBusy, true); return default; }
	private static void SetBindingValue16(ViewModels.Search.BarcodeScannerViewModel? it, bool v) { if (it is ViewModels.Search.BarcodeScannerViewModel viewModel) viewModel.IsBusy = v; }
	private static object? GetBindingSource16(ViewModels.Search.BarcodeScannerViewModel? it) => it;

	/// <summary>
	/// Reads IsLoading like any other flag and reports (false, false) without a view model.
	/// </summary>
	private static (bool, bool) GetBindingValue17(ViewModels.Search.BarcodeScannerViewModel? it) { if (it is ViewModels.Search.BarcodeScannerViewModel viewModel) return (viewModel.IsLoading, true); return default; }
	private static void SetBindingValue17(ViewModels.Search.BarcodeScannerViewModel? it, bool v) { } // IsLoading is read-only: the view model counts its loads
	private static object? GetBindingSource17(ViewModels.Search.BarcodeScannerViewModel? it) => it;
}
