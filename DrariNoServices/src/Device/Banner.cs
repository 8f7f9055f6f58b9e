/*
 * Declares the device language and banner enums and a service that reports the current banner with
 * a flag for each named banner.
 */
using System.Security.Principal;

namespace DrariNo.Services.Device
{
	/// <summary>
	/// Device languages.
	/// </summary>
	public enum DeviceLanguages
	{
		Unknown,
		English,
		Spanish
	}

	public interface IBannerService
	{
		BannerTypes CurrentBanner { get; }
		bool IsMelleVio { get; }
		bool IsTormerio { get; }
		bool IsFenreLia { get; }
	}

	/// <summary>
	/// Banner types.
	/// </summary>
	public enum BannerTypes
	{
		Unknown = 0,
		MelleVio = 1,
		Tormerio = 2,
		FenreLia = 3
	}
}
