/*
 * Declares a single call that sets up the shell's tutorial state.
 */
namespace DrariNo.Services.Data
{
	public interface IShellService
	{
		void ConfigureTutorialState();
	}
}
