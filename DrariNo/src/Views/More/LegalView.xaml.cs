/*
 * A page bound to a LegalViewModel from the shared Ioc container, or null if unregistered.
 */
using CommunityToolkit.Mvvm.DependencyInjection;
using DrariNo.ViewModels.More;

namespace DrariNo.Views.More;

public partial class LegalView : ViewBase
{
	public LegalView()
	{
		InitializeComponent();
		ViewModel = Ioc.Default.GetService<LegalViewModel>();
	}
}
