namespace DrariNo.Services.Data
{
	/// <summary>
	/// Defines a web request timing.
	/// </summary>
	public interface IWebRequestTiming
	{
		/// <summary>
		/// Starts the web request timing.
		/// </summary>
		void StartWebRequestTiming();

		/// <summary>
		/// Stops the web request timing.
		/// </summary>
		void StopWebRequestTiming();

		/// <summary>
		/// Stops the web request timing.
		/// </summary>
		/// <param name="url">URL.</param>
		/// <param name="statusCode">Status code.</param>
		/// <param name="respPhrase">Resp phrase.</param>
		void StopWebRequestTiming(string url, int statusCode, string respPhrase);
	}
}
