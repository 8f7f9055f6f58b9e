/*
 * A page whose binding context is a ReceiptDetailViewModel taken from the shared Ioc container.
 */
using CommunityToolkit.Mvvm.DependencyInjection;
using DrariNo.ViewModels.More;

namespace DrariNo.Views.More;

public partial class ReceiptDetailView : ViewBase
{
	public ReceiptDetailView()
	{
		InitializeComponent();
		ViewModel = Ioc.Default.GetService<ReceiptDetailViewModel>();
	}
}
