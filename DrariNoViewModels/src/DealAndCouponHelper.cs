using DrariNo.Models.Lists;

namespace DrariNo.ViewModels;

/// <summary>
/// Keeps the weekly-ad deals of the loaded flyers by id, so a list product that carries a DealId
/// finds its deal (ProductDisplay.Deal) after the ad has loaded.
/// </summary>
public static class DealAndCouponHelper
{
    private static readonly Dictionary<long, WeeklyAdCouponItem> _deals = new();

    public static void AddDeals(IEnumerable<WeeklyAdCouponItem> deals)
    {
        if (deals == null)
            return;

        lock (_deals)
        {
            foreach (var deal in deals.Where(d => d != null))
                _deals[deal.Id] = deal;
        }
    }

    /// <summary>
    /// The deal with that id, or null when the id does not parse or no loaded flyer holds it.
    /// </summary>
    public static WeeklyAdCouponItem WeeklyAdFlyerItemFromID(string dealId)
    {
        lock (_deals)
        {
            return long.TryParse(dealId, out var id) && _deals.TryGetValue(id, out var deal) ? deal : null;
        }
    }
}
