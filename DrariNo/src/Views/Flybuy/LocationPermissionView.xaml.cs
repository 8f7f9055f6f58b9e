/*
 * Loads the view's XAML markup, then attaches a view model resolved from the toolkit's shared IoC
 * container.
 */
using DrariNo.ViewModels.Flybuy;

namespace DrariNo.Views.Flybuy;

public partial class LocationPermissionView : ViewBase {
    public LocationPermissionView() {
        InitializeComponent();

        // GetService returns null if the type was never registered, so ViewModel can be null here.
        ViewModel = CommunityToolkit.Mvvm.DependencyInjection.Ioc.Default.GetService<LocationPermissionViewModel>();
    }
}
