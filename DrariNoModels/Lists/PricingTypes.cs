namespace DrariNo.Models.Lists;

/// <summary>
/// Known <see cref="PriceType"/> ids.
/// </summary>
public enum PricingTypes
{
    RegularPricing = 1,
}
