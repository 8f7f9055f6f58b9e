namespace DrariNo.Services.Api.AppStatus
{
    /// <summary>
    /// Defines potential updates that can be available on a specific platform.
    /// </summary>
    public enum AvailableUpdate
    {
        /// <summary>
        /// No update is available.
        /// </summary>
        None = 0,

        /// <summary>
        /// A suggested but none required update is available.
        /// </summary>
        Suggested,

        /// <summary>
        /// An update is required to continue using the app.
        /// </summary>
        Required,
    }

    /// <summary>
    /// Contains information about the current state of app updates.
    /// </summary>
    public class UpdateStatus
    {
        /// <summary>
        /// Gets or sets the type of update that is available.
        /// </summary>
        public AvailableUpdate AvailableUpdate { get; set; }

        /// <summary>
        /// Gets or sets the current version of the app.
        /// </summary>
        public string? InstalledVersion { get; set; }

        /// <summary>
        /// Gets or sets the minimum version of the app that allows for the user to not be forced to update.
        /// </summary>
        public string? MinimumVersion { get; set; }

        /// <summary>
        /// Gets or sets the latest recommended version of the app.
        /// </summary>
        public string? LatestVersion { get; set; }

        /// <summary>
        /// Gets or sets the URL to navigate to in the store to update.
        /// </summary>
        public string? StoreUrl { get; set; }

        /// <summary>
        /// Gets or sets a debug message to be displayed by the calling application.
        /// </summary>
        public string? DebugMessage { get; set; }
    }
}
