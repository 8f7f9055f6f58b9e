/*
 * Declares a restartable timer with interval and auto-reset settings that raises an Elapsed event.
 */
using System.Timers;

namespace DrariNo.Services.Misc
{
	public interface ITimerService
	{
		event System.Action Elapsed;

		void Start();
		void Stop();
		void Reset();
		void SetInterval(double interval);
		void SetAutoReset(bool autoReset);
	}
}
