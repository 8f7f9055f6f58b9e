/*
 * Fades the flyout navigation view in or out after a short pause, and on hiding marks its
 * PseudoSingleton as collapsed once the fade ends.
 */
using DrariNo.PageObjects;
using DrariNo.Pages.Cart.RewardsCoupons;
using DrariNo.Pages.CategorySearch;
using DrariNo.Pages.DeliveryAddress;
using DrariNo.ViewModels.Home;
using DrariNo.ViewModels.Store;
using The49.Maui.BottomSheet;

namespace DrariNo.Views.Home;

public partial class HomeLandingView : ViewBase
{
    private BottomSheet? _bottomSheet;

    #region Navigation

    /// <summary>
    ///     Animates the navigation view's opacity to show or hide it.
    /// </summary>
    private async void AnimateFlyoutNavigationViewAppearance(bool appear)
    {
        // Both branches wait 50 ms before changing opacity.
        await Task.Delay(50);

        const uint animDuration = 200;

        if (appear)
        {
            // Animate appearance
            FlyoutNavigationView.Opacity = 1;

            // Opacity jumps to 1, then settles at 0.5 over 200 ms.
            await FlyoutNavigationView.FadeTo(0.5, animDuration, Easing.BounceIn);
        }
        else
        {
            // Animate disappearance
            await FlyoutNavigationView.FadeTo(0, animDuration, Easing.CubicOut);
            // Cleared only after the fade-out completes.
            FlyoutNavigationView.PseudoSingleton.IsExpanded = false;
        }
    }

    #endregion
}
