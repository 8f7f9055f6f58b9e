/*
 * Wraps a coupon for display, holding observable loaded and clippable flags and a localized
 * expiration string.
 */
namespace DrariNo.ViewModels.Rewards.Support;

public partial class OfferItem : ObservableObject
{
    private ILocalizationService? _localizationService;

    public OfferItem(Coupon offer)
    {
        Offer = offer;
        CanClipCoupon = true;
    }

    /// <summary>
    /// Resolved from Ioc.Default on first use and cached. If resolution returns null, it is tried
    /// again on each read.
    /// </summary>
    private ILocalizationService LocalizationService
    {
        get
        {
            _localizationService ??= Ioc.Default.GetService<ILocalizationService>();
            return _localizationService;
        }
    }

    [ObservableProperty]
    private bool _isLoaded;

    [ObservableProperty]
    private bool _canClipCoupon;

    public Coupon Offer { get; set; }

    public string Expiration
    {
        get
        {
            // Stays empty when the coupon has no end date or no localization service is found.
            string expiration = string.Empty;

            if (Offer.CouponEndDate.HasValue && LocalizationService is not null)
            {
                // The end date is formatted as month/day, for example 03/07, and placed into the
                // localized template.
                expiration = string.Format(LocalizationService.GetString("WalletPercentBackExpiration"),
                     Offer.CouponEndDate.Value.ToString("MM/dd"));
            }

            return expiration;
        }
    }

    public double ValueSort { get; set; }
}
