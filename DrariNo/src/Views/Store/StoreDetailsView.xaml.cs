/*
 * A XAML view whose code-behind only builds the interface defined in its markup.
 */
using DrariNo.Models;
using DrariNo.Services;
using DrariNo.ViewModels.Store;
using FFImageLoading.Cache;
using FFImageLoading.Maui;

namespace DrariNo.Views.Store
{
	public partial class StoreDetailsView : ViewBase
	{
		/// <summary>
		/// Controls declared in the markup exist only after InitializeComponent runs.
		/// </summary>
		public StoreDetailsView() => InitializeComponent();
	}
}
