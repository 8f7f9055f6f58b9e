// Stands in for the phone: its main (UI) thread. One thread runs the app's work in order; every
// thread's dispatcher is this one, and awaits resume on it through its SynchronizationContext.
using System.Collections.Concurrent;
using System.Diagnostics.Metrics;
using Microsoft.Maui.Dispatching;

namespace Phone;

public sealed class UiThread : SynchronizationContext, IDispatcher, IDispatcherProvider
{
    private readonly BlockingCollection<Action> _queue = new();
    private readonly Thread _thread;
    private readonly MeterListener _http = new();
    private int _activeRequests;
    private long _lastWork = Environment.TickCount64;
    private int _running;

    /// <summary>Failures thrown by work on the thread (async void handlers included).</summary>
    public ConcurrentQueue<Exception> Errors { get; } = new();

    public UiThread()
    {
        _thread = new Thread(Loop) { IsBackground = true, Name = "phone main thread" };
        _thread.Start();

        // HTTP calls in flight (the API's answers are still to come) keep the app busy.
        _http.InstrumentPublished = (instrument, listener) =>
        {
            if (instrument.Meter.Name == "System.Net.Http" && instrument.Name == "http.client.active_requests")
                listener.EnableMeasurementEvents(instrument);
        };
        _http.SetMeasurementEventCallback<long>((_, delta, _, _) => Interlocked.Add(ref _activeRequests, (int)delta));
        _http.Start();
    }

    private void Loop()
    {
        SetSynchronizationContext(this);
        foreach (var work in _queue.GetConsumingEnumerable())
        {
            Interlocked.Increment(ref _running);
            try { work(); }
            catch (Exception ex) { Errors.Enqueue(ex); }
            finally
            {
                Interlocked.Decrement(ref _running);
                Interlocked.Exchange(ref _lastWork, Environment.TickCount64);
            }
        }
    }

    public bool IsOnThread => Thread.CurrentThread == _thread;

    // SynchronizationContext: continuations of awaits on the main thread come back to it.
    public override void Post(SendOrPostCallback d, object state) => Enqueue(() => d(state));

    public override void Send(SendOrPostCallback d, object state)
    {
        if (IsOnThread) d(state);
        else Run(() => { d(state); return Task.CompletedTask; }).GetAwaiter().GetResult();
    }

    public override SynchronizationContext CreateCopy() => this;

    private void Enqueue(Action work)
    {
        Interlocked.Exchange(ref _lastWork, Environment.TickCount64);
        _queue.Add(work);
    }

    /// <summary>Runs the work on the main thread; the task ends when the work's task does.</summary>
    public Task Run(Func<Task> work)
    {
        var done = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
        Enqueue(async () =>
        {
            try { await work(); done.SetResult(); }
            catch (Exception ex) { done.SetException(ex); }
        });
        return done.Task;
    }

    /// <summary>
    /// Waits until the app is idle: nothing queued or running, no HTTP call in flight, and no work
    /// for <paramref name="quiet"/>; gives up after <paramref name="limit"/> (a timer or a long
    /// call may keep it busy). Returns whether it settled.
    /// </summary>
    public bool WaitIdle(TimeSpan quiet, TimeSpan limit)
    {
        var end = Environment.TickCount64 + (long)limit.TotalMilliseconds;
        while (Environment.TickCount64 < end)
        {
            bool busy = _queue.Count > 0 || Volatile.Read(ref _running) > 0 || Volatile.Read(ref _activeRequests) > 0;
            if (!busy && Environment.TickCount64 - Interlocked.Read(ref _lastWork) >= quiet.TotalMilliseconds)
                return true;
            Thread.Sleep(20);
        }
        return false;
    }

    // IDispatcher: every thread's dispatcher is the main thread's.
    public bool IsDispatchRequired => !IsOnThread;

    public bool Dispatch(Action action)
    {
        Enqueue(action);
        return true;
    }

    public bool DispatchDelayed(TimeSpan delay, Action action)
    {
        _ = Task.Delay(delay).ContinueWith(_ => Enqueue(action), TaskScheduler.Default);
        return true;
    }

    public IDispatcherTimer CreateTimer() => new Timer(this);

    public IDispatcher GetForCurrentThread() => this;

    private sealed class Timer(UiThread thread) : IDispatcherTimer
    {
        private System.Threading.Timer _timer;

        public TimeSpan Interval { get; set; }
        public bool IsRepeating { get; set; } = true;
        public bool IsRunning => _timer != null;
        public event EventHandler Tick;

        public void Start()
        {
            Stop();
            var period = IsRepeating ? Interval : Timeout.InfiniteTimeSpan;
            _timer = new System.Threading.Timer(_ => thread.Dispatch(() =>
            {
                if (!IsRepeating) Stop();
                Tick?.Invoke(this, EventArgs.Empty);
            }), null, Interval, period);
        }

        public void Stop()
        {
            _timer?.Dispose();
            _timer = null;
        }
    }
}
