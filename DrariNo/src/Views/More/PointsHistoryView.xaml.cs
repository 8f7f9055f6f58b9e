/*
 * A page bound to a PointsHistoryViewModel resolved from Ioc; ViewBase forwards its appearing
 * events.
 */
using CommunityToolkit.Mvvm.DependencyInjection;
using DrariNo.ViewModels.More;

namespace DrariNo.Views.More;

public partial class PointsHistoryView : ViewBase
{
	public PointsHistoryView()
	{
		InitializeComponent();
		ViewModel = Ioc.Default.GetService<PointsHistoryViewModel>();
	}
}
