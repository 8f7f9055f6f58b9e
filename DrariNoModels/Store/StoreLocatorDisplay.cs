using CommunityToolkit.Mvvm.ComponentModel;

namespace DrariNo.Models.Store;

/// <summary>
/// One store from the store service. WorkingHours and BannerStoreType are rewritten for display
/// after the store is listed, so they raise change notification.
/// </summary>
public partial class StoreLocatorDisplay : ObservableObject
{
    [ObservableProperty]
    private string _workingHours;

    [ObservableProperty]
    private string _bannerStoreType;

    public int? StoreCode { get; set; }

    public string StoreName { get; set; }

    public string Phone { get; set; }

    public int? ChildStore { get; set; }

    public string ChildPhone { get; set; }

    public string ParentStore { get; set; }

    public string Chain_ID { get; set; }

    public string DepartmentList { get; set; }

    public string WeeklyAds { get; set; }

    public string StoreInformation { get; set; }

    public string StoreBannerTypeDescription { get; set; }

    public DateTime StoreOpenDate { get; set; }

    public StoreAddress Address { get; set; }

    public StoreLocation Location { get; set; }

    /// <summary>
    /// Street, then city, state and zip, e.g. "123 MAIN ST, SPRINGFIELD, IL 62701".
    /// </summary>
    public string StoreFullAddress => Address == null
        ? string.Empty
        : string.Join(", ", new[] { Address.AddressLine2, Address.City, $"{Address.State} {Address.ZipCode}".Trim() }
            .Where(part => !string.IsNullOrWhiteSpace(part)));

    /// <summary>
    /// A store with a child store has a liquor store attached.
    /// </summary>
    public bool HasLiquorStore => ChildStore.HasValue;

    /// <summary>
    /// The store has opened once its opening date has passed.
    /// </summary>
    public bool IsStoreOpen => StoreOpenDate <= DateTime.Now;

    /// <summary>
    /// Opens within the next 14 days, both bounds excluded.
    /// </summary>
    public bool DoesNewStoreOpenSoon
    {
        get
        {
            var daysToOpen = (StoreOpenDate - DateTime.Now).TotalDays;
            return daysToOpen > 0 && daysToOpen < 14;
        }
    }
}
