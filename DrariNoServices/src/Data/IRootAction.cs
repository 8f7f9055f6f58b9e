namespace DrariNo.Services.Data
{
	/// <summary>
	/// Defines a root action.
	/// </summary>
	public interface IRootAction
	{
		/// <summary>
		/// Leaves a root action.
		/// </summary>
		void LeaveAction();

		/// <summary>
		/// Gets the request tag.
		/// </summary>
		/// <returns>The request tag.</returns>
		/// <param name="url">URL.</param>
		string GetRequestTag(string url);

		/// <summary>
		/// Gets the request tag header.
		/// </summary>
		/// <returns>The request tag header.</returns>
		string GetRequestTagHeader();
	}
}
