/*
 * Takes its view model from the app's service container and passes refresh, initialize and
 * order-view calls on to it, each doing nothing unless the binding context is that view model. It
 * also keeps a flag for whether the pickup details show.
 */
using CommunityToolkit.Mvvm.DependencyInjection;
using CommunityToolkit.Mvvm.Input;
using DrariNo.ViewModels.Flybuy;
namespace DrariNo.Views.Flybuy;

public partial class FlybuyOrderView
{
    public static readonly BindableProperty RefreshCommandProperty =
          BindableProperty.Create("RefreshCommand", typeof(IRelayCommand), typeof(FlybuyOrderView));

    public IRelayCommand RefreshCommand
    {
        get { return (IRelayCommand)GetValue(RefreshCommandProperty); }
        set { SetValue(RefreshCommandProperty, value); }
    }

    public FlybuyOrderView()
    {
        InitializeComponent();
        // GetService returns null when the type isn't registered, which leaves every forwarding
        // method below doing nothing.
        BindingContext = Ioc.Default.GetService<FlybuyOrderViewModel>();
        // Set as a bindable property so markup can bind to it and reload orders.
        RefreshCommand = new RelayCommand(Refresh);
    }
    void Refresh()
    {
        if (BindingContext is FlybuyOrderViewModel viewModel)
        {
            viewModel.GetOrders();
        }
    }
    /// <summary>
    /// Whether the pickup details under the action button (subtitle, store and time) show.
    /// </summary>
    public bool IsFitchPanelVisible { get; private set; } = true;

    /// <summary>
    /// Inverts its argument: passing true sets the flag to false.
    /// </summary>
    public void SetFitchPanelHidden(bool hidden) => ToggleFitchPanelVisible(!hidden);

    public void ToggleFitchPanelVisible(bool visible) => IsFitchPanelVisible = visible;

    public void InitializeFlybuy()
    {
        if (BindingContext is FlybuyOrderViewModel vm)
        {
            vm.Initialize();
        }
    }
    public void SetOrderView()
    {
        if (BindingContext is FlybuyOrderViewModel vm)
        {
            vm.SetOrderView();
        }
    }
}
