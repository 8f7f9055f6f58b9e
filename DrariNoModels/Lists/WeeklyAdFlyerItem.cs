using Newtonsoft.Json;

namespace DrariNo.Models.Lists;

/// <summary>
/// A weekly ad publication (flyer) as the Flipp flyer API returns it.
/// </summary>
public class WeeklyAdFlyerItem
{
    public long Id { get; set; }

    [JsonProperty("flyer_type")]
    public string FlyerType { get; set; }

    [JsonProperty("valid_from")]
    public DateTimeOffset ValidFrom { get; set; }

    [JsonProperty("valid_to")]
    public DateTimeOffset ValidTo { get; set; }
}
