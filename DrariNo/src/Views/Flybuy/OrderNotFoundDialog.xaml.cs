/*
 * Builds the order-not-found popup and attaches the order view model taken from the shared service
 * container.
 */
using Mopups.Pages;
using CommunityToolkit.Mvvm.DependencyInjection;
using DrariNo.ViewModels.Flybuy;

namespace DrariNo.Views.Flybuy;

public partial class OrderNotFoundDialog : PopupView
{
    public OrderNotFoundDialog()
    {
        InitializeComponent();
        // GetService returns null when no FlybuyOrderViewModel is registered.
        ViewModel = Ioc.Default.GetService<FlybuyOrderViewModel>();
    }
}
