/*
 * Loads the view's XAML content, then attaches a view model from the shared service container.
 */
using CommunityToolkit.Mvvm.DependencyInjection;
using DrariNo.ViewModels.Help;

namespace DrariNo.Views.Help;

public partial class HelpDetailView : ViewBase
{
    public HelpDetailView()
    {
        InitializeComponent();
        // Yields null if no HelpDetailViewModel is registered in the container.
        ViewModel = Ioc.Default.GetService<HelpDetailViewModel>();
    }
}
