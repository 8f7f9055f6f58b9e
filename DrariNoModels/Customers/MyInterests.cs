using CommunityToolkit.Mvvm.ComponentModel;

namespace DrariNo.Models.Customers;

/// <summary>
/// One interest tile; InterestAPIDataName is the key saved to the service.
/// </summary>
public partial class MyInterests : ObservableObject
{
    [ObservableProperty]
    private bool _isInterestItemSelected;

    public string InterestName { get; set; }

    public string InterestAPIDataName { get; set; }
}
