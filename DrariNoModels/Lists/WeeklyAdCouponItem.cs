/*
 * Deal of a weekly ad flyer, with its texts, price, image and end date.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace DrariNo.Models.Lists;

/// <summary>
/// A deal of a weekly ad flyer.
/// </summary>
[ExcludeFromCodeCoverage(Justification = "Data model")]
public class WeeklyAdCouponItem
{
    public long Id { get; set; }

    public string Name { get; set; }

    public string Title { get; set; }

    public string Description { get; set; }

    public string Disclaimer { get; set; }

    public string PrePriceText { get; set; }

    /// <summary>
    /// PriceValue is text, and SaleStory is an untyped object, so callers must check its runtime
    /// type before using it.
    /// </summary>
    public string PriceValue { get; set; }

    public object SaleStory { get; set; }

    public string DealValidity { get; set; }

    public string LargeImageUrl { get; set; }

    public DateTime ValidTo { get; set; }
}
