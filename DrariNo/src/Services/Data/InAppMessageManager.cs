#nullable enable
using MarketingCloud;

namespace DrariNo.Services.Data
{
    /// <summary>
    /// In-app messages (shown over the app) through the Marketing Cloud SDK: ShowMessage puts the
    /// message with that id on screen, SetStatusBarColor sets the status bar colour used while one
    /// shows. An id the SDK does not know shows nothing.
    /// </summary>
    public class InAppMessageManager : IInAppMessageManager
    {
        public void ShowMessage(string messageId)
        {
            if (!string.IsNullOrWhiteSpace(messageId))
            {
                MarketingCloudSdk.Instance.InAppMessageManager.ShowMessage(messageId);
            }
        }

        /// <summary>The colour as an ARGB int, as the SDK takes it.</summary>
        public void SetStatusBarColor(int color) =>
            MarketingCloudSdk.Instance.InAppMessageManager.SetStatusBarColor(color);
    }
}
