/*
 * Coupon record with its ids, state, texts, validity dates, spend and discount terms, product
 * UPCs, tags and offer flags, all settable and unvalidated.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace DrariNo.Models.Lists;

/// <summary>
/// A digital coupon (offer) as returned by the Eagle Eye coupon and wallet services.
/// </summary>
[ExcludeFromCodeCoverage(Justification = "Data model")]
public class Coupon
{
    public string Id { get; set; }

    public string CouponID { get; set; }

    public string AccountID { get; set; }

    public string State { get; set; }

    public string RecommendationGuid { get; set; }

    public string CatalogueGuid { get; set; }

    public string CouponName { get; set; }

    public string CouponDescription { get; set; }

    public string CouponDisclaimer { get; set; }

    public string CouponImageApp { get; set; }

    /// <summary>
    /// Begin and end dates are nullable, so a coupon can lack either one; CouponDaysLeft is also
    /// nullable and is stored as given, not derived from CouponEndDate.
    /// </summary>
    public DateTime? CouponBeginDate { get; set; }

    public DateTime? CouponEndDate { get; set; }

    public int? CouponDaysLeft { get; set; }

    /// <summary>
    /// Minimum spend, quantity, weight, savings and discount amounts are strings, so callers must
    /// parse them before doing any arithmetic.
    /// </summary>
    public string CouponMinimumProductSpend { get; set; }

    public string CouponMinimumQuantity { get; set; }

    public string CouponWeight { get; set; }

    public string DigitalSavingsValue { get; set; }

    public string DiscountProductAmount { get; set; }

    public string DiscountProductFixedAmount { get; set; }

    public string DiscountBasketAmount { get; set; }

    public string DiscountProductIntervalAmount { get; set; }

    public string DiscountProductFree { get; set; }

    public string JalvirioDigitalGroup { get; set; }

    /// <summary>
    /// ItemUPCInc and PromoTags stay null unless set, so check them for null before iterating.
    /// </summary>
    public List<string> ItemUPCInc { get; set; }

    public List<string> PromoTags { get; set; }

    /// <summary>
    /// The four flags are independent booleans, and nothing here keeps them consistent with each
    /// other.
    /// </summary>
    public bool ForceRanked { get; set; }

    public bool IsForYou { get; set; }

    public bool IsFeaturedOffer { get; set; }

    public bool IsPointsOffer { get; set; }
}
