using System.Collections.Generic;

namespace DrariNo.Services.Api.Coupons.Models;

/// <summary>
/// CouponSearchRequest used to look up for coupons by WDCodes
/// </summary>
internal class CouponSearchRequest
{
    /// <summary>
    /// Initializes a new instance of the <see cref="CouponSearchRequest"/> class.
    /// </summary>
    /// <param name="bannerID">Banner ID. <see cref="IConfigurationService.B2C.ChainId"/></param>
    /// <param name="storeID">Store ID. <see cref="ISettingsService.UserStoreId"/></param>
    /// <param name="wdCodes">WDCodes.</param>
    public CouponSearchRequest(int bannerID, string storeID, List<int> wdCodes)
    {
        // The int overload stores the banner id as given, with no conversion.
        BannerID = bannerID;
        StoreID = storeID;
        WDCodes = wdCodes;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="CouponSearchRequest"/> class.
    /// </summary>
    /// <param name="bannerID">Banner ID. <see cref="IConfigurationService.B2C.ChainId"/></param>
    /// <param name="storeID">Store ID. <see cref="ISettingsService.UserStoreId"/></param>
    /// <param name="wdCodes">WDCodes.</param>
    public CouponSearchRequest(string bannerID, string storeID, List<int> wdCodes)
    {
        // Throws when the banner id text is not a valid integer, for example when it is empty or
        // null, so a malformed chain id fails here before any request is sent.
        BannerID = int.Parse(bannerID);
        StoreID = storeID;
        WDCodes = wdCodes;
    }

    /// <summary>
    /// Gets the Banner ID.
    /// </summary>
    public int BannerID { get; set; }

    /// <summary>
    /// Gets the StoreID.
    /// </summary>
    public string StoreID { get; set; }

    /// <summary>
    /// Gets the List of WDCodes.
    /// </summary>
    public List<int> WDCodes { get; set; }
}
