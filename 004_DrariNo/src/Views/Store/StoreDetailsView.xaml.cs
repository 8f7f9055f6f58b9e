using DrariNo.Models;
using DrariNo.Models.TrackingEvents;
using DrariNo.Services;
using DrariNo.Services.AlgoliaAutocomplete;
using DrariNo.Services.Settings;
using DrariNo.Util;
using DrariNo.ViewModels.Store;
using FFImageLoading.Cache;
using FFImageLoading.Maui;

namespace DrariNo.Views.Store
{
	public partial class StoreDetailsView : ViewBase
	{
	}
}
