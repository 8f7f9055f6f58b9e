/*
 * A popup bound to a RewardsTutorialViewModel from the shared Ioc container, or null if
 * unregistered.
 */
using CommunityToolkit.Mvvm.DependencyInjection;
using DrariNo.ViewModels.Tutorials;

namespace DrariNo.Views.Tutorials;

public partial class RewardsTutorialView : PopupView
{
	public RewardsTutorialView()
	{
		InitializeComponent();
		ViewModel = Ioc.Default.GetService<RewardsTutorialViewModel>();
	}
}
