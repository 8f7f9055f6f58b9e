using Mopups.Pages;
using DrariNo.ViewModels;

namespace DrariNo.Views;

/// <summary>
/// Base of the app's popups and drawers, shown through Mopups: like ViewBase, its view model is its
/// binding context and hears when it appears and disappears.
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
        ViewModel?.OnAppearing();
    }

    protected override void OnDisappearing()
    {
        base.OnDisappearing();
        ViewModel?.OnDisappearing();
    }
}
