using Newtonsoft.Json;

namespace DrariNo.Models.Lists;

/// <summary>
/// One deal of a weekly ad flyer as the Flipp flyer API returns it.
/// </summary>
public class WeeklyAdCouponItem
{
    public long Id { get; set; }

    public string Name { get; set; }

    public string Title { get; set; }

    public string Description { get; set; }

    [JsonProperty("disclaimer_text")]
    public string Disclaimer { get; set; }

    [JsonProperty("sale_story")]
    public string SaleStory { get; set; }

    [JsonProperty("pre_price_text")]
    public string PrePriceText { get; set; }

    [JsonProperty("price_text")]
    public string PriceValue { get; set; }

    [JsonProperty("large_image_url")]
    public string LargeImageUrl { get; set; }

    [JsonProperty("valid_to")]
    public DateTime ValidTo { get; set; }

    /// <summary>
    /// The end date as shown under a deal, for example "Valid thru 03/07".
    /// </summary>
    [JsonIgnore]
    public string DealValidity => $"Valid thru {ValidTo:MM/dd}";
}
