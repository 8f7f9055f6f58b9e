namespace DrariNo.Views.Lists;

using CommunityToolkit.Mvvm.Input;
using DrariNo.Converters;
using DrariNo.Models.Lists;
using DrariNo.ViewModels.Lists;

/// <summary>
/// Lists landing view
/// </summary>
public partial class ListsLandingView : ViewBase
{
	/// <summary>
	/// Creates a new instance of the <see cref="ListsLandingView"/>, and establishes the <see cref="ViewModelBase"/> as its
	/// <see cref="BindableObject.BindingContext"/>
	/// </summary>
	public ListsLandingView()
	{
		InitializeComponent();
		SetGlobalBindingContext<ListsLandingViewModel>(); // the Shell's tab makes this page: its view model, as the other tabs'
	}
}
