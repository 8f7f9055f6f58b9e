namespace DrariNo.Services.Device
{
	/// <summary>
	/// Defines an interface providing localization services.
	/// </summary>
	public interface ILocalizationService
	{
		/// <summary>
		/// Gets a localized string based on the device default language.
		/// </summary>
		/// <returns>The string.</returns>
		/// <param name="key">Key.</param>
		/// <param name="defaultValue">Default value if translation does not exist.</param>
		string GetString(string key, string defaultValue = "");
	}
}
