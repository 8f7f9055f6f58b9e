/*
 * Builds the deal detail page, handing its view model to the base before loading the XAML layout.
 */
using DrariNo.ViewModels.Ad;
namespace DrariNo.Views.Ad;
public partial class DealDetailView : ViewBase
{
	public DealDetailView(DealDetailViewModel viewModel) : base(viewModel)
	{
		InitializeComponent();
	}
}
