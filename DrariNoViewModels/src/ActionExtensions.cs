namespace DrariNo.ViewModels;

public static class ActionExtensions
{
    /// <summary>
    /// Runs the action through the registered IDeviceService on the main thread; with no device
    /// service registered it runs at once on the calling thread.
    /// </summary>
    public static Task RunOnMainThread(this Action action)
    {
        var deviceService = Ioc.Default.GetService<IDeviceService>();
        if (deviceService != null)
            return deviceService.RunOnMainThread(action);

        action();
        return Task.CompletedTask;
    }
}
