namespace DrariNo.Services.Data
{

	/// <summary>
	/// Interface for InAppMessageManager
	/// </summary>
	public interface IInAppMessageManager
	{
		void ShowMessage(string messageId);
		/// <summary>
		/// The colour is a raw int, and its encoding is not fixed by this interface.
		/// </summary>
		void SetStatusBarColor(int color);
	}
}
