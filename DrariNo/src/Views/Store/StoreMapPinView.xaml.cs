/*
 * Builds a popup from its XAML, then gets its view model from the shared service container.
 */
using CommunityToolkit.Mvvm.DependencyInjection;
using DrariNo.ViewModels.Store;

namespace DrariNo.Views.Store;

public partial class StoreMapPinView : PopupView
{
    public StoreMapPinView()
    {
        InitializeComponent();
        // GetService returns null if the view model isn't registered.
        ViewModel = Ioc.Default.GetService<StoreMapPinViewModel>();
    }
}
