/*
 * A popup bound to a PercentBackOffersTutorialViewModel from Ioc; PopupView forwards its appearing
 * and disappearing.
 */
using CommunityToolkit.Mvvm.DependencyInjection;
using DrariNo.ViewModels.Tutorials;

namespace DrariNo.Views.Tutorials;

public partial class PercentBackOffersTutorialView : PopupView
{
	public PercentBackOffersTutorialView()
	{
		InitializeComponent();
		ViewModel = Ioc.Default.GetService<PercentBackOffersTutorialViewModel>();
	}
}
