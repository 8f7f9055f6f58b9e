using System;

namespace DrariNo.Services.Device
{
	/// <summary>
	/// Interface that determines service connectivity.
	/// </summary>
	public interface IConnectivityService
	{
		/// <summary>
		/// Gets a value indicating whether this instance is connected.
		/// </summary>
		/// <value><c>true</c> if this instance is connected; otherwise, <c>false</c>.</value>
		bool IsConnected { get; }

		/// <summary>
		/// Gets or sets a value indicating whether this instance is offline popup shown.
		/// This is used to prevent showing multiple offline popups.
		/// </summary>
		/// <value><c>true</c> if this instance is offline popup shown; otherwise, <c>false</c>.</value>
		bool IsOfflinePopupShown { get; set; }

		/// <summary>
		/// Occurs when connected.
		/// </summary>
		event EventHandler Connected;

		/// <summary>
		/// Occurs when disconnected.
		/// </summary>
		event EventHandler Disconnected;
	}
}
