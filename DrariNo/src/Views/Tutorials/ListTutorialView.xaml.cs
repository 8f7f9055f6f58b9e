/*
 * Builds the tutorial list popup and gives it a view model taken from the default service
 * container.
 */
using CommunityToolkit.Mvvm.DependencyInjection;
using DrariNo.ViewModels.Tutorials;

namespace DrariNo.Views.Tutorials;

public partial class ListTutorialView : PopupView
{
    public ListTutorialView()
    {
        InitializeComponent();

        ViewModel = Ioc.Default.GetService<ListTutorialViewModel>();
    }
}
