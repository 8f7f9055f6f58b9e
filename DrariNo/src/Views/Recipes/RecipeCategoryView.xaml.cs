/*
 * A page whose binding context is a RecipeCategoryViewModel resolved from the shared Ioc
 * container.
 */
using CommunityToolkit.Mvvm.DependencyInjection;
using DrariNo.ViewModels.Recipes;

namespace DrariNo.Views.Recipes;

public partial class RecipeCategoryView : ViewBase
{
	public RecipeCategoryView()
	{
		InitializeComponent();
		ViewModel = Ioc.Default.GetService<RecipeCategoryViewModel>();
	}
}
