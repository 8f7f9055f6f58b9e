namespace DrariNo.ViewModels.Helpers
{
    /// <summary>
    /// PushNotification is 0, so an unset intent defaults to the routing that overwrites the
    /// startup stack.
    /// </summary>
    public enum DeepLinkRouteIntents
    {
        /// <summary>
        /// Routes like a push notification thus scrapping a normal continue flow, navigates straight to the destination
        /// overwriting the default "normal startup" stack.
        /// </summary>
        PushNotification,

        /// <summary>
        /// Absorbs any dependency on an existing backing routing navigation stack, mostly used when a deep link are purely used for visual assets
        /// or sharing purposes, supposed to be non-invasive.
        /// </summary>
        DeepLink
    }
}
