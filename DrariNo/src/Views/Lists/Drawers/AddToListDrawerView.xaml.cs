/*
 * Builds the add-to-list drawer popup and attaches its view model from the shared service
 * container.
 */
using Mopups.Animations;
using DrariNo.ViewModels.Lists.Drawers;

namespace DrariNo.Views.Lists.Drawers;

public partial class AddToListDrawerView : PopupView
{
    public AddToListDrawerView()
    {
        InitializeComponent();
        // GetService yields null when no view model is registered, leaving ViewModel unset.
        ViewModel = CommunityToolkit.Mvvm.DependencyInjection.Ioc.Default.GetService<AddToListDrawerViewModel>();
    }
}
