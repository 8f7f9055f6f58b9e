/*
 * Builds the plain-text message used to share a shopping list: the list name, a shared-by line,
 * the share link, the last update or creation time, the store address, then each product group
 * with its products' quantity, price, promotion end, note and coupon line. Localized strings and
 * configuration are fetched lazily from the Ioc container and cached in static fields on first
 * use.
 */
using CommunityToolkit.Mvvm.DependencyInjection;
using DrariNo.Services.Configuration;
using DrariNo.Services.Device;
using DrariNo.ViewModels.Lists.Support;
using System.Text; 

namespace DrariNo.ViewModels;
public static class SharableViewModelExtensions
{
    private static ILocalizationService? _localizationService;
    private static IConfigurationService? _configurationService;

    /// <summary>
    /// Resolved on first access and cached; if the container returns null, the field stays null and
    /// the lookup is repeated on the next access.
    /// </summary>
    private static ILocalizationService? LocalizationService =>
        _localizationService ??= Ioc.Default.GetService<ILocalizationService>();

    private static IConfigurationService? ConfigurationService =>
        _configurationService ??= Ioc.Default.GetService<IConfigurationService>();

    public static string GenerateListText(this ViewModelBase viewModel, ShoppingListDisplay list, List<IGrouping<string, ProductDisplay>> groupedData, string sharedByName, string brand)
    {
        if (list == null)
            return string.Empty;

        var sb = new StringBuilder();

        sb.AppendLine($"{list.Name}");
        sb.AppendLine($"{string.Format(LocalizationService.GetString("ListShareMemberText"), sharedByName, brand)}");
        sb.AppendLine($"{ConfigurationService.General.ListShareUrl}");
        sb.AppendLine();

        string dateFormat = "dd/MM/yyyy hh:mm tt";
        // The updated date is preferred when present, with its own localized label; otherwise the
        // creation date is used. The format gives day/month/year with a 12-hour clock and AM/PM
        // marker in the current culture.
        var suffixKey = list.UpdatedDate != null ? "LastListUpdatedDate" : "ListCreatedDate";
        var dateTime = list.UpdatedDate ?? list.CreatedDate;

        var createText = string.Format(LocalizationService.GetString(suffixKey), dateTime.ToString(dateFormat, System.Globalization.CultureInfo.CurrentCulture));
        sb.AppendLine(createText);
        sb.AppendLine();

        sb.AppendLine($"{ApplicationSettings.WD_ShoppingCenterAddress}");
        sb.AppendLine($"{ApplicationSettings.WD_Address}, {ApplicationSettings.WD_City}, {ApplicationSettings.WD_State} {ApplicationSettings.WD_Zip}");
        sb.AppendLine();

        // Groups keyed with the text of false or true, or with the localized unavailable label,
        // are skipped; a null key passes and prints an empty header line.
        foreach (var products in groupedData.Where(products => products.Key == null || (products.Key != false.ToString() && products.Key != true.ToString() && products.Key != LocalizationService.GetString("ListUnavailableText"))))
        {
            sb.AppendLine($"{products.Key}");

            // A group with a null key keeps its items, and a key containing
            // "True" prints its header with no items.
            foreach (var items in products.Where(items => !(products.Key?.Contains(true.ToString()) ?? false) && items.IsAvailableInStore))
            {
                sb.AppendLine($"-{items.ProductNameWithSizeDesc}");
                sb.AppendLine($"{LocalizationService.GetString("ListShareQuantityText")} {items.Quantity}");

                // Sale items show the promo price followed by the sale label; otherwise the
                // regular price is shown, or an empty line when it is 0.
                var price = items.IsSalePriceVisible
                    ? $"{items.PromoPrice.ToString("C", System.Globalization.CultureInfo.CurrentCulture)} {LocalizationService.GetString("ListShareSaleText")}"
                    : items.RegularPrice != 0 ? $"{items.RegularPrice.ToString("C", System.Globalization.CultureInfo.CurrentCulture)}" : string.Empty;

                sb.AppendLine($"{price}");

                if (items.PromoEndDate != null)
                {
                    // Promotion end is printed as month/day without a year.
                    sb.AppendLine($"Valid thru {items.PromoEndDate?.ToString("MM/dd")}");
                }

                if (!string.IsNullOrEmpty(items.Notes))
                {
                    sb.AppendLine($"{LocalizationService.GetString("ListShareNoteText")} {items.Notes}");
                }

                if (items.IsCouponAvailable)
                {
                    sb.AppendLine($"{LocalizationService.GetString("ListShareCouponText")}");
                }

                // Blank line separates one product from the next.
                sb.AppendLine();
            }
        }

        return sb.ToString();
    }
}
