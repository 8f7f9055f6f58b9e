/*
 * Onboarding dialog that enrolls the customer in paperless e-receipts, then either opens the
 * preferences page or just closes. Enrollment is saved as soon as the dialog appears, and
 * ManagePreferences saves it again before navigating, so both paths leave the tutorial flag
 * cleared and the opt-in set.
 */
using CommunityToolkit.Mvvm.Input;
using DrariNo.Models.Customers;
using DrariNo.Services.Api.Customers;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;

namespace DrariNo.ViewModels.Dialogs.Onboarding;

public partial class EnableReceiptsDialogViewModel : ViewModelBase
{
    private readonly ICustomerService _customerService;
    private readonly ISettingsService _settingsService;

    public EnableReceiptsDialogViewModel(
        INavigationService navigationService,
        IConfigurationService configurationService,
        IDynatraceService dynatraceService,
        ICustomerService customerService,
        ISettingsService settingsService) : base(navigationService, configurationService, dynatraceService)
    {
        _customerService = customerService;
        _settingsService = settingsService;
    }

    protected override async void OnAppearingInternal()
    {
        base.OnAppearingInternal();
        // This runs on every appearance, so the opt-in is saved even if the user then taps Deny.
        await UpdateEReceiptTutorialEnabled();
    }

    [RelayCommand]
    public async Task ManagePreferences()
    {
        FirebaseExtensions.SendReceiptModalPreferencesAnalytics(this);
        await UpdateEReceiptTutorialEnabled();
        await NavigateTo(NavigationKeys.More.MyPreference);
        // The popup is hidden after the navigation request, so the preferences page is requested
        // while the dialog is still open.
        await HidePopup();
    }

    [RelayCommand]
    public async Task Deny()
    {
        // Analytics
        FirebaseExtensions.SendReceiptModalNoAnalytics(this);

        await HidePopup();
    }

    /// <summary>
    /// Update DisplayEReceiptTutorial value and save the e-receipt enrollment preference
    /// </summary>
    private async Task UpdateEReceiptTutorialEnabled()
    {
        // Clearing this flag stops FindYourStoreDialogViewModel.DisplayEReceiptLaunch from showing
        // this dialog again.
        ApplicationSettings.DisplayEReceiptTutorial = false;
        ApplicationSettings.EReceiptPaperLessOptInStatus = true;

        EreceiptCustomerPreference saveEReceiptDetails = new EreceiptCustomerPreference
        {
            MemberId = _settingsService.JALVIRIOMemberId,
            PaperLessOptInStatus = ApplicationSettings.EReceiptPaperLessOptInStatus,
            TutorialEnabled = ApplicationSettings.DisplayEReceiptTutorial
        };

        await _customerService.UpsertEreceiptEnrollment(saveEReceiptDetails);
    }
}
