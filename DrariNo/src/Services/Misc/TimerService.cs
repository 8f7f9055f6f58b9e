using Timer = System.Timers.Timer;

namespace DrariNo.Services.Misc;

/// <summary>
/// A timer over System.Timers.Timer with its interval in milliseconds. It repeats unless
/// SetAutoReset(false); Reset starts the wait over (a debounce). Elapsed is raised on a
/// thread-pool thread.
/// </summary>
public class TimerService : ITimerService
{
    private readonly Timer _timer;

    public TimerService(double interval)
    {
        _timer = new Timer(interval) { AutoReset = true };
        _timer.Elapsed += (_, _) => Elapsed?.Invoke();
    }

    public event Action Elapsed;

    public void Start() => _timer.Start();

    public void Stop() => _timer.Stop();

    public void Reset()
    {
        _timer.Stop();
        _timer.Start();
    }

    /// <summary>The interval in milliseconds; a running timer starts its wait over.</summary>
    public void SetInterval(double interval) => _timer.Interval = interval;

    public void SetAutoReset(bool autoReset) => _timer.AutoReset = autoReset;
}
