/*
 * A page bound to a RecipeCategorySortViewModel from Ioc, or null if that type is not registered.
 */
using CommunityToolkit.Mvvm.DependencyInjection;
using DrariNo.ViewModels.Recipes;

namespace DrariNo.Views.Recipes;

public partial class RecipeCategorySortView : ViewBase
{
	public RecipeCategorySortView()
	{
		InitializeComponent();
		ViewModel = Ioc.Default.GetService<RecipeCategorySortViewModel>();
	}
}
