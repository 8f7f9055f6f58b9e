/*
 * Builds the popup's XAML layout, then attaches a view model taken from the shared service
 * container.
 */
using Mopups.Pages;
using DrariNo.Localization;
using DrariNo.ViewModels.Lists.Drawers;

namespace DrariNo.Views.Lists.Drawers;

public partial class ManageDrawerView : PopupView
{
    public ManageDrawerView()
    {
        this.InitializeComponent();

        // The view model comes from the container configured on Ioc.Default, so that container
        // must be set up before this popup is created.
        this.ViewModel = CommunityToolkit.Mvvm.DependencyInjection.Ioc.Default.GetService<ManageDrawerViewModel>();
    }
}
