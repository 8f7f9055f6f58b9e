/*
 * Shows the enrollment offer coupon to a newly enrolled customer and loads that coupon for them.
 * The constructor starts PullAndActivateOfferCoupon without awaiting it. That method fetches the
 * enrollment offer code, looks up the offer, sets the greeting and, when an offer is found, loads
 * the coupon by one of three routes. It then stores whether that load returned a coupon and fills
 * the displayed title, message, image and expiry. The AddFirstCoupon command later reads the
 * stored result to pick a success or a warning toast, waits, turns off the enrollment-coupon
 * setting and navigates back.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrariNo.Models.Lists;
using DrariNo.Models.Messages;
using DrariNo.Services.Api.Customers;
using DrariNo.Services.Api.More;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;

using Coupon = DrariNo.Models.Lists.Coupon;
using DrariNo.ViewModels.Helpers;
using CommunityToolkit.Mvvm.Messaging;
using DrariNo.Services.Api.Coupons;

namespace DrariNo.ViewModels.Onboarding;

public partial class EnrollmentFirstCouponViewModel : ViewModelBase
{
    public EnrollmentFirstCouponViewModel
        (INavigationService navigationService,
        IConfigurationService configurationService,
        IDynatraceService dynatraceService,
        IEagleEyeService eagleEyeService,
        ICustomerService customerService,
        ILocalizationService localizationService,
        ISettingsService settingsService,
        ICouponService couponService)
        : base(navigationService, configurationService, dynatraceService)
    {
        _eagleEyeService = eagleEyeService;
        _customerService = customerService;
        _localizationService = localizationService;
        _settingsService = settingsService;
        _couponService = couponService;

        // The returned task is not awaited, so construction finishes first and the coupon fields
        // appear later through property change notifications.
        PullAndActivateOfferCoupon();
    }

    private readonly IEagleEyeService _eagleEyeService;
    private readonly ICustomerService _customerService;
    private readonly ILocalizationService _localizationService;
    private readonly ISettingsService _settingsService;
    private readonly ICouponService _couponService;

    [ObservableProperty]
    private string _couponTitle;

    [ObservableProperty]
    private string _couponMessage;

    [ObservableProperty]
    private string _displayImage;

    [ObservableProperty]
    private string _firstName;

    [ObservableProperty]
    private string _expires;

    /// <summary>
    /// Stays false until a coupon load returns non-null. A tap before loading finishes, or when no
    /// offer was found, therefore shows the warning toast.
    /// </summary>
    private bool _isSuccess;

    [RelayCommand]
    private async Task AddFirstCoupon()
    {
        this.ShowToast(_isSuccess ? ToastTypes.Success : ToastTypes.Warning, _isSuccess ? _localizationService.GetString("CouponActivate") : _localizationService.GetString("CouponActivateFailedMessage"), 5);
        // Waits four seconds of the five-second toast before leaving, so the toast is still
        // visible as the page closes.
        await Task.Delay(4000);
        // The setting is turned off whether the coupon load succeeded or not.
        ApplicationSettings.EnableEnrollmentCoupon = false;
        await GoBack();
    }

    internal async Task PullAndActivateOfferCoupon()
    {
        var offerCode = await _customerService.GetEnrollmentOfferAsync();

        var coupon = await _eagleEyeService.GetOfferByIdAsync(offerCode);

        // The greeting is set even when no offer is found, and it combines the localized thanks
        // text with the stored first name.
        this.FirstName = $"{_localizationService.GetString("ThanksForEnrolling")} {_settingsService.FirstName}!";

        if (coupon != null)
        {
            Coupon loadedCoupon;

            // The recommendation route needs both GUIDs. With only one of them present, the code
            // falls through to the account id and then to the coupon id.
            if (!string.IsNullOrEmpty(coupon.RecommendationGuid) && !string.IsNullOrEmpty(coupon.CatalogueGuid))
            {
                loadedCoupon = await _couponService.GetRecommendationAsync(coupon.RecommendationGuid, coupon.CatalogueGuid);
            }
            else if (!string.IsNullOrEmpty(coupon.AccountID))
            {
                loadedCoupon = await _couponService.ReloadCouponAsync(coupon.AccountID);
            }
            else
            {
                loadedCoupon = await _couponService.LoadCouponAsync(coupon.CouponID);
            }

            // Only the loaded coupon decides success; the display fields below come from the offer
            // itself.
            _isSuccess = loadedCoupon != null;

            // Without an end date Expires stays unset; otherwise the date follows the Exp text as
            // two-digit month and day and a four-digit year.
            if (coupon.CouponEndDate.HasValue)
                this.Expires = $"{_localizationService.GetString("Exp")} {coupon.CouponEndDate.Value:MM/dd/yyyy}";

            this.CouponTitle = coupon?.DigitalSavingsValue;
            this.CouponMessage = coupon?.CouponDescription;
            this.DisplayImage = coupon?.CouponImageApp;
        }
    }
}
