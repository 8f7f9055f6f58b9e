/*
 * Popup that resolves its view model from the default service container and blocks the hardware
 * back button while that view model reports that retry is not shown.
 */
using DrariNo.ViewModels;
using DrariNo.Controls.View;
using Microsoft.Maui.Controls;
using Mopups.Pages;
using Microsoft.Maui.Graphics;
using CommunityToolkit.Mvvm.DependencyInjection;

namespace DrariNo.Views.Errors;

public partial class NoInternetConnectionView : PopupView
{
    NoInternetConnectionViewModel? _viewModel;
    public NoInternetConnectionView()
    {
        InitializeComponent();
        _viewModel = Ioc.Default.GetService<NoInternetConnectionViewModel>();
        ViewModel = _viewModel;
    }

    protected override bool OnBackButtonPressed()
    {
        // A null view model makes this comparison false, so the press falls through to the base
        // handling instead of being consumed.
        if (_viewModel?.ShowRetry == false)
        {
            //Back button will not work when Connection View Pop up is showed.
            return true;
        }
        return base.OnBackButtonPressed();
    }
}
