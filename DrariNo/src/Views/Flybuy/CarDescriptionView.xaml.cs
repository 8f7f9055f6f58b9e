/*
 * Builds the view's XAML-defined interface, then takes its view model from the toolkit's default
 * service container.
 */
using DrariNo.ViewModels.Flybuy;

namespace DrariNo.Views.Flybuy;

public partial class CarDescriptionView : ViewBase
{
    public CarDescriptionView()
    {
        InitializeComponent();
        ViewModel = CommunityToolkit.Mvvm.DependencyInjection.Ioc.Default.GetService<CarDescriptionViewModel>();
    }
}
