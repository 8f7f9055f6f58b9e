/*
 * Popup view that builds its markup, then takes its view model from the toolkit's default service
 * container.
 */
using DrariNo.ViewModels.Dialogs.Onboarding;

namespace DrariNo.Views.Dialogs.Onboarding;

public partial class EnableReceiptsDialogView : PopupView
{
    public EnableReceiptsDialogView()
    {
        InitializeComponent();
        // GetService returns null when the view model type is unregistered, leaving ViewModel
        // null.
        ViewModel = CommunityToolkit.Mvvm.DependencyInjection.Ioc.Default.GetService<EnableReceiptsDialogViewModel>();
    }
}
