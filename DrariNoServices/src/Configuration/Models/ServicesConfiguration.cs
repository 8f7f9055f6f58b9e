/*
 * Groups the per-service configuration sections and the small models they use. None of
 * ServicesConfiguration's properties is initialized, so each section is null until configuration
 * assigns it.
 */
namespace DrariNo.Services.Configuration.Models
{
    public class ServicesConfiguration
    {
        public FlyerKit FlyerKit { get; set; }

        public Store Store { get; set; }

        public Branch Branch { get; set; }

        public MobilePush MobilePush { get; set; }

        public Flybuy Flybuy { get; set ; }
    }

    /// <summary>
    /// Flyer service settings: store code, merchant identifier, locale, access token and postal
    /// code, all null by default.
    /// </summary>
    public class FlyerKit
    {
        public string StoreCode { get; set; }

        public string MerchandIdentifier { get; set; }

        public string Locale { get; set; }

        public string AccessToken { get; set; }

        public string PostalCode { get; set; }
    }

    public class AppCenter
    {
        public string Android { get; set; }

        public string Apple { get; set; }
    }

    /// <summary>
    /// Pairs the Android and Apple store settings, each a StoreDeviceConfig with phone and tablet
    /// values.
    /// </summary>
    public class Store
    {
        public StoreAndroidConfig Android { get; set; }

        public StoreAppleConfig Apple { get; set; }
    }

    public class Flybuy
    {
        public string AndroidToken { get; set; }

        public string IOSToken { get; set; }

        public string DeepLinkdomain { get; set; }

        public string ShopOnlineLink { get; set; }

        public string Brand { get; set; }
    }

    /// <summary>
    /// Abstract base that gives both platform store configs the same Phone and Tablet strings.
    /// </summary>
    public abstract class StoreDeviceConfig
    {
        public string Phone { get; set; }

        public string Tablet { get; set; }
    }
}
