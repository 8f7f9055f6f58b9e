/*
 * Code-behind for a product search filter view; it builds its XAML layout, then takes its view
 * model from the shared service container.
 */
using CommunityToolkit.Mvvm.DependencyInjection;
using DrariNo.ViewModels.Search;
using DrariNo.Views;

namespace DrariNo.Views.Search;

public partial class ProductSearchFilterView : ViewBase
{
	public ProductSearchFilterView()
	{
		InitializeComponent();
		
		ViewModel = Ioc.Default.GetService<ProductSearchFilterViewModel>();
	}
}
