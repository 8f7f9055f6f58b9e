using System;
using System.Threading.Tasks;

namespace DrariNo.Services.Device
{
	/// <summary>
	/// Defines a service that gets device specific services.
	/// </summary>
	public interface IDeviceService
	{
		/// <summary>
		/// Gets the application id.
		/// </summary>
		/// <value>The application id.</value>
		string ApplicationId { get; }

		/// <summary>
		/// Gets the availability of device notifications.
		/// </summary>
		/// <value>true/false if device notifications are enabled.</value>
		bool AreDeviceNotificationsEnabled { get; }

		/// <summary>
		/// Starts a device timer.
		/// </summary>
		/// <returns>The timer identifier.</returns>
		/// <param name="interval">Timer interval in seconds.</param>
		/// <param name="callback">Callback to execute when timer expires.</param>
		Guid StartTimer(TimeSpan interval, Action callback);

		/// <summary>
		/// Stops the timer.
		/// </summary>
		/// <param name="index">Timer identifier.</param>
		void StopTimer(Guid index);

		/// <summary>
		/// Opens the phone dialer.
		/// </summary>
		/// <param name="phoneNumber">Phone number.</param>
		void OpenDialer(string phoneNumber);

		/// <summary>
		/// Opens map navigation app and drops lat/lon/name as a pin.
		/// </summary>
		/// <param name="latitide">Lat.</param>
		/// <param name="longitude">Longitude.</param>
		/// <param name="name">Name.</param>
		void OpenNavigation(double latitide, double longitude, string name);

		/// <summary>
		/// Opens the device settings page.
		/// </summary>
		void OpenSettings();

		/// <summary>
		/// Shows a dialog.
		/// </summary>
		/// <param name="title">Title.</param>
		/// <param name="message">Message.</param>
		/// <param name="cancel">Cancel.</param>
		Task ShowDialog(string title, string message, string cancel);

		/// <summary>
		/// Shows a prompt.
		/// </summary>
		/// <param name="title">Title.</param>
		/// <param name="message">Message.</param>
		Task ShowPrompt(string title, string message);

		/// <summary>
		/// Runs the action on main thread.
		/// </summary>
		/// <returns>The on main thread.</returns>
		/// <param name="action">Action.</param>
		Task RunOnMainThread(Action action);

		/// <summary>
		/// Permission to use device camera.
		/// </summary>
		/// <returns>The camera permission.</returns>
		Task<bool> HasCameraPermission();

		/// <summary>
		/// Permission to use device location services.
		/// </summary>
		/// <returns>The location permission.</returns>
		Task<bool> HasLocationPermission();

		/// <summary>
		/// Gets the current location.
		/// </summary>
		/// <returns>The current location.</returns>
		Task<(double latitude, double longitude)> GetCurrentLocationAsync();

		/// <summary>
		/// Gets the type of the device (Android or iOS).
		/// </summary>
		/// <returns>The device type.</returns>
		DeviceTypes GetDeviceType();

		/// <summary>
		/// Opens the device wifi Settings.
		/// </summary>
		void OpenWifiSettings();

		/// <summary>
		/// Gets the default language.
		/// </summary>
		/// <value>The default language.</value>
		DeviceLanguages DefaultLanguage { get; }

		/// <summary>
		/// Gets the screen width.
		/// </summary>
		/// <value>The screen width.</value>
		double ScreenWidth { get; }

		/// <summary>
		/// Gets the screen height.
		/// </summary>
		/// <value>The screen height.</value>
		double ScreenHeight { get; }

		/// <summary>
		/// Gets the screen dpi.
		/// </summary>
		/// <value>The screen dpi.</value>
		double ScreenDpi { get; }

		/// <summary>
		/// Gets the scaled screen width.
		/// </summary>
		/// <value>The scaled screen width.</value>
		double ScaledScreenWidth { get; }

		/// <summary>
		/// Gets the scaled screen height.
		/// </summary>
		/// <value>The scaled screen height.</value>
		double ScaledScreenHeight { get; }

		/// <summary>
		/// Gets the app version.
		/// </summary>
		/// <value>The app version.</value>
		string AppVersion { get; }

		/// <summary>
		/// Gets the app version formatted.
		/// </summary>
		/// <value>The app version formatted.</value>
		string AppVersionFormatted { get; }

		/// <summary>
		/// Gets the app build number.
		/// </summary>
		/// <value>The app build number.</value>
		string AppBuildNumber { get; }
	}

	/// <summary>
	/// Device types.
	/// </summary>
	public enum DeviceTypes
	{
		/// <summary>
		/// Unknown is 0, so an unassigned DeviceTypes field or default(DeviceTypes) reads as
		/// Unknown rather than as a platform. GetDeviceType is documented for Android or iOS, and
		/// Unknown covers any other outcome.
		/// </summary>
		Unknown = 0,
		/// <summary>
		/// The values are explicit, so if they are stored or sent as numbers, renumbering changes
		/// what existing data means.
		/// </summary>
		Ios = 1,
		/// <summary>
		/// Casting an int outside 0 to 2 to DeviceTypes does not throw but yields an unnamed value,
		/// so a switch over it needs a default branch.
		/// </summary>
		Android = 2
	}
}
