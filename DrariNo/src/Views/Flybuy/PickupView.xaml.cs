/*
 * Builds the pickup screen's markup, then takes its view model from the app-wide service
 * container.
 */
using DrariNo.ViewModels.Flybuy;

namespace DrariNo.Views.Flybuy;

public partial class PickupView
{
    public PickupView()
    {
        InitializeComponent();

        // GetService leaves ViewModel null if PickupViewModel was never registered.
        ViewModel = CommunityToolkit.Mvvm.DependencyInjection.Ioc.Default.GetService<PickupViewModel>();
    }
}
