using Mopups.Pages;
using DrariNo.Controls.Toast;
using DrariNo.ViewModels;

namespace DrariNo.Views;

/// <summary>
/// Base of the app's popups and drawers, shown through Mopups: like ViewBase, its view model is its
/// binding context, hears when it appears and disappears, and shows its toasts (PageToasts).
/// </summary>
public class PopupView : PopupPage
{
    private ViewModelBase _viewModel;

    public PopupView()
    {
    }

    public PopupView(ViewModelBase viewModel)
    {
        ViewModel = viewModel;
    }

    public ViewModelBase ViewModel
    {
        get => _viewModel;
        set
        {
            _viewModel = value;
            BindingContext = value;
        }
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        PageToasts.For(this).Bind(BindingContext as ViewModelBase);
        ViewModel?.OnAppearing();
    }

    protected override void OnDisappearing()
    {
        base.OnDisappearing();
        PageToasts.For(this).Unbind();
        ViewModel?.OnDisappearing();
    }
}
