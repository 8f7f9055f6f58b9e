using System.Threading.Tasks;

namespace DrariNo.Services.Api.AppStatus
{
    /// <summary>
    /// This interface defines the Api App Status Service Interface.
    /// </summary>
    public interface IAppStatusService
    {
        /// <summary>
        /// Gets App Version details from MobileFirst.
        /// </summary>
        /// <returns>Complete app version details, not just current allowed versions.</returns>
        Task<Models.AppVersionsResponse> GetAppVersion();

        /// <summary>
        /// Gets information about available updates from the server.
        /// </summary>
        /// <returns>An object containing information about the available updates.</returns>
        Task<UpdateStatus> GetUpdateStatus();
    }
}
