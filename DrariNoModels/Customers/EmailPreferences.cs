using CommunityToolkit.Mvvm.ComponentModel;

namespace DrariNo.Models.Customers;

/// <summary>
/// One email subscription row; EmailPreferenceAPIDataName is the key saved to the service.
/// </summary>
public partial class EmailPreferences : ObservableObject
{
    [ObservableProperty]
    private bool _isEmailPreferenceSelected;

    public EmailPreferences()
    {
    }

    public EmailPreferences(EmailPreferences other)
    {
        EmailPreferenceName = other.EmailPreferenceName;
        EmailPreferenceAPIDataName = other.EmailPreferenceAPIDataName;
        IsEmailPreferenceSelected = other.IsEmailPreferenceSelected;
    }

    public string EmailPreferenceName { get; set; }

    public string EmailPreferenceAPIDataName { get; set; }
}
