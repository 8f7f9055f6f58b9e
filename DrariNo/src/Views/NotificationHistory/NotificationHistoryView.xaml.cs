/*
 * Code-behind that loads its XAML layout, then takes its view model from the shared service
 * container.
 */
namespace DrariNo.Views.NotificationHistory;

public partial class NotificationHistoryView : ViewBase
{
    public NotificationHistoryView()
    {
        InitializeComponent();
        // Ioc.Default must be configured before this view is constructed; an unregistered view
        // model yields null.
        ViewModel = CommunityToolkit.Mvvm.DependencyInjection.Ioc.Default.GetService<ViewModels.NotificationHistory.NotificationHistoryViewModel>();
    }
}
