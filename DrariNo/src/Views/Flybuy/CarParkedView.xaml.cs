/*
 * Builds the view, then fetches its view model from the app's default service container.
 */
namespace DrariNo.Views.Flybuy;

using CommunityToolkit.Mvvm.DependencyInjection;
using DrariNo.ViewModels.Flybuy;

public partial class CarParkedView
{
    public CarParkedView()
    {
        InitializeComponent();
        // GetService returns null, leaving ViewModel null, when no CarParkedViewModel is
        // registered.
        ViewModel = Ioc.Default.GetService<CarParkedViewModel>();
    }
}
