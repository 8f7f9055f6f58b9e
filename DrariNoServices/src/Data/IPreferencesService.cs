using System;

namespace DrariNo.Services.Data
{
	/// <summary>
	/// Preferences service.
	/// </summary>
	public interface IPreferencesService
	{
		/// <summary>
		/// Gets the specified preference.
		/// </summary>
		/// <returns>The value.</returns>
		/// <param name="key">Key.</param>
		/// <param name="defaultValue">Default value if does not exist.</param>
		bool Get(string key, bool defaultValue);

		/// <summary>
		/// Gets the specified preference.
		/// </summary>
		/// <returns>The value.</returns>
		/// <param name="key">Key.</param>
		/// <param name="defaultValue">Default value if does not exist.</param>
		DateTime Get(string key, DateTime defaultValue);

		/// <summary>
		/// Gets the specified preference.
		/// </summary>
		/// <returns>The value.</returns>
		/// <param name="key">Key.</param>
		/// <param name="defaultValue">Default value if does not exist.</param>
		double Get(string key, double defaultValue);

		/// <summary>
		/// Gets the specified preference.
		/// </summary>
		/// <returns>The value.</returns>
		/// <param name="key">Key.</param>
		/// <param name="defaultValue">Default value if does not exist.</param>
		float Get(string key, float defaultValue);

		/// <summary>
		/// Gets the specified preference.
		/// </summary>
		/// <returns>The value.</returns>
		/// <param name="key">Key.</param>
		/// <param name="defaultValue">Default value if does not exist.</param>
		int Get(string key, int defaultValue);

		/// <summary>
		/// Gets the specified preference.
		/// </summary>
		/// <returns>The value.</returns>
		/// <param name="key">Key.</param>
		/// <param name="defaultValue">Default value if does not exist.</param>
		long Get(string key, long defaultValue);

		/// <summary>
		/// Gets the specified preference.
		/// </summary>
		/// <returns>The value.</returns>
		/// <param name="key">Key.</param>
		/// <param name="defaultValue">Default value if does not exist.</param>
		string Get(string key, string defaultValue);

		/// <summary>
		/// Gets the specified preference.
		/// </summary>
		/// <returns>The value.</returns>
		/// <param name="key">Key.</param>
		/// <param name="defaultValue">Default value if does not exist.</param>
		Guid? Get(string key, Guid? defaultValue);


		/// <summary>
		/// Sets the specified preference.
		/// </summary>
		/// <param name="key">Key.</param>
		/// <param name="value">Value.</param>
		void Set(string key, bool value);

		/// <summary>
		/// Sets the specified preference.
		/// </summary>
		/// <param name="key">Key.</param>
		/// <param name="value">Value.</param>
		void Set(string key, DateTime value);

		/// <summary>
		/// Sets the specified preference.
		/// </summary>
		/// <param name="key">Key.</param>
		/// <param name="value">Value.</param>
		void Set(string key, double value);

		/// <summary>
		/// Sets the specified preference.
		/// </summary>
		/// <param name="key">Key.</param>
		/// <param name="value">Value.</param>
		void Set(string key, float value);

		/// <summary>
		/// Sets the specified preference.
		/// </summary>
		/// <param name="key">Key.</param>
		/// <param name="value">Value.</param>
		void Set(string key, int value);

		/// <summary>
		/// Sets the specified preference.
		/// </summary>
		/// <param name="key">Key.</param>
		/// <param name="value">Value.</param>
		void Set(string key, long value);

		/// <summary>
		/// Sets the specified preference.
		/// </summary>
		/// <param name="key">Key.</param>
		/// <param name="value">Value.</param>
		void Set(string key, string value);

		/// <summary>
		/// Sets the specified preference.
		/// </summary>
		/// <param name="key">Key.</param>
		/// <param name="value">Value.</param>
		void Set(string key, Guid? value);
	}
}
