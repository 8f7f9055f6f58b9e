using System.Threading.Tasks;

namespace DrariNo.Services.Device
{
	/// <summary>
	/// Defines an interface for UI navigation.
	/// </summary>
	public interface INavigationService
	{
			/// <summary>
			/// Navigates to a page.
			/// </summary>
			/// <returns>The to.</returns>
			/// <param name="viewKey">View key.</param>
			Task NavigateTo(string viewKey);

			/// <summary>
			/// Nav to the specified route with a parameter.
			/// </summary>
			/// <param name="viewKey">View key.</param>
			/// <param name="parameter">Parameter.</param>
			Task NavigateTo(string viewKey, object parameter);

			/// <summary>
			/// Takes the parameter.
			/// </summary>
			/// <returns>The parameter.</returns>
			/// <param name="key">Key.</param>
			object GetParameter(string key);

			/// <summary>
			/// Shows a popup view.
			/// </summary>
			/// <returns>The popup.</returns>
			Task ShowPopup(string viewKey, bool animate = true);

			/// <summary>
			/// Shows a popup view and passes a parameter.
			/// </summary>
			/// <returns>The popup.</returns>
			Task ShowPopup(string viewKey, object parameter, bool animate = true);

			/// <summary>
			/// Hides the popup.
			/// </summary>
			Task HidePopup(bool suppressUpdate = false);

			/// <summary>
			/// Goes to an existing URL (usually a web browser shortcut).
			/// </summary>
			/// <returns>The to URL.</returns>
			/// <param name="url">URL.</param>
			Task NavigateToUrl(string url);
		/// <summary>
		/// Returns a Task, unlike the Begin, Offline and Quit methods below, which are void and
		/// cannot be awaited.
		/// </summary>
		Task GoBack();

		/// <summary>
		/// Because it is void, callers cannot await completion or catch its exceptions.
		/// </summary>
		void BeginOnboarding();

		void BeginApp();
		/// <summary>
		/// BeginOffline and EndOffline are separate calls, and nothing in this interface makes them
		/// alternate.
		/// </summary>
		void BeginOffline();
		void EndOffline();
		Task PopToRootAsync();
		void Quit();
	}
}
