/*
 * Code-behind for an order-complete page: builds its XAML content, then takes its view model from
 * the toolkit's default service container.
 */
namespace DrariNo.Views.Flybuy;

using global::DrariNo.Localization;
using global::DrariNo.ViewModels.Flybuy;
using global::System.Reflection;
using Microsoft.Extensions.Configuration;

public partial class OrderCompleteView : ViewBase
{
    public OrderCompleteView()
    {
        InitializeComponent();

        // GetService returns null when this view model is unregistered, leaving the view without
        // one.
        ViewModel = CommunityToolkit.Mvvm.DependencyInjection.Ioc.Default.GetService<ViewModels.Flybuy.OrderCompleteViewModel>();
    }
}
