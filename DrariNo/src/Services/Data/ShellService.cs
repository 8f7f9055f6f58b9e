using CommunityToolkit.Mvvm.DependencyInjection;
using DrariNo.ViewModels;

namespace DrariNo.Services.Data;

/// <summary>
/// Tells the AppShell that a tutorial was seen, so its tabs take their tutorial state again
/// (ShellViewModel.ConfigureTutorialState, as AppShell does when it starts). The shell's own view
/// model is used when a shell is on screen, else the container's.
/// </summary>
public class ShellService : IShellService
{
    public void ConfigureTutorialState()
    {
        var viewModel = Shell.Current?.BindingContext as ShellViewModel ?? Ioc.Default.GetService<ShellViewModel>();
        if (viewModel == null)
        {
            return;
        }

        var dispatcher = Dispatcher.GetForCurrentThread();
        try
        {
            dispatcher = Application.Current?.Dispatcher ?? dispatcher;
        }
        catch (InvalidOperationException)
        {
            // No dispatcher on this host: the state is set here.
        }

        if (dispatcher != null && dispatcher.IsDispatchRequired)
        {
            dispatcher.Dispatch(viewModel.ConfigureTutorialState);
        }
        else
        {
            viewModel.ConfigureTutorialState();
        }
    }
}
