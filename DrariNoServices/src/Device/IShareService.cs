using System.Threading.Tasks;

namespace DrariNo.Services.Device
{
	/// <summary>
	/// Defines a service for sharing information via external services.
	/// </summary>
	public interface IShareService
	{
		/// <summary>
		/// Shares text to external services.
		/// </summary>
		/// <returns>The text.</returns>
		/// <param name="title">Title.</param>
		/// <param name="text">Text.</param>
		Task ShareText(string title, string text);

		/// <summary>
		/// Shares the text with subject defined.
		/// </summary>
		/// <returns>The text with subject.</returns>
		/// <param name="title">Title.</param>
		/// <param name="text">Text.</param>
		/// <param name="subject">Subject.</param>
		Task ShareTextWithSubject(string title, string text, string subject);
	}
}
