/*
 * Declares per-platform hooks for building the public client application and supplying its sign-in
 * window.
 */
using Microsoft.Identity.Client;

namespace DrariNo.Services.Azure
{
	public interface IPlatformAuthBuilder
	{
		object GetPlatformWindow();
		IPublicClientApplication BuildPlatformClient();
		bool UseEmbeddedWebView();
	}
}
