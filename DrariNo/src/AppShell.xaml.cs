/*
 * Sets up the app's tab shell: the constructor resolves the shell view model from the default
 * service locator, binds it and asks it to configure tutorial state, and SelectTab later switches
 * the visible tab on the main thread through the device service.
 */
using System.Diagnostics.CodeAnalysis;
using CommunityToolkit.Mvvm.DependencyInjection;
using DrariNo.Localization;
using DrariNo.Services.Device;
using DrariNo.ViewModels;
using DrariNo.Views.Home;

namespace DrariNo;

[ExcludeFromCodeCoverage(Justification = "App Shell")]
public partial class AppShell
{
    public string CurrentTab => TabBar.CurrentItem.Title;

    private ShellViewModel ViewModel { get; }

    public AppShell()
    {
        InitializeComponent();

        ViewModel = Ioc.Default.GetService<ShellViewModel>();
        BindingContext = ViewModel;

        // GetService can return null, so tutorial setup is skipped when no view model is
        // registered.
        ViewModel?.ConfigureTutorialState();
    }
    
    protected override void OnAppearing()
    {
        base.OnAppearing();
    }

    public async Task SelectTab(int index)
    {
        var deviceService = Ioc.Default.GetService<IDeviceService>();
        // With no device service registered, the call completes without changing the tab.
        if (deviceService != null)
        {
            await deviceService.RunOnMainThread(() =>
            {
                switch (index)
                {
                    case 0:
                        TabBar.CurrentItem = tabHome;
                        break;
                    case 1:
                        TabBar.CurrentItem = tabAd;
                        break;
                    case 2:
                        TabBar.CurrentItem = tabReward;
                        break;
                    case 3:
                        TabBar.CurrentItem = tabList;
                        break;
                    // Any index outside 0 to 3, including negatives, selects tabMore; for example,
                    // SelectTab(7) shows tabMore.
                    default:
                        TabBar.CurrentItem = tabMore;
                        break;
                }
            });
        }
    }
}
