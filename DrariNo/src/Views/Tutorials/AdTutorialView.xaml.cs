/*
 * Popup page that loads its XAML, then binds to a view model taken from the shared service
 * container.
 */
using Mopups.Pages;
using DrariNo.ViewModels.Tutorials;

namespace DrariNo.Views.Tutorials;

public partial class AdTutorialView : PopupView
{
    public AdTutorialView()
    {
        InitializeComponent();
        // The binding context is null if the view model type is not registered.
        BindingContext = CommunityToolkit.Mvvm.DependencyInjection.Ioc.Default.GetService<AdTutorialViewModel>();
    }
}
