/*
 * Shows a titled list of list-starter entries passed in at initialization. When one is picked, it
 * sends an analytics event and then navigates to that entry's detail page, passing the entry
 * along.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.Input;
using DrariNo.Models.Lists;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;

namespace DrariNo.ViewModels.Lists;

public partial class ListStartersViewModel : ViewModelBase
{
    private ILocalizationService _localizationService;

    public ListStartersViewModel(INavigationService navigationService,
        IConfigurationService configurationService,
        IDynatraceService dynatraceService,
        ILocalizationService localizationService)
    : base(navigationService, configurationService, dynatraceService)
    {
        _localizationService = localizationService;
    }

    protected override void InitializeInternal(object parameter)
    {
        base.InitializeInternal(parameter);
        Title = _localizationService.GetString("ListStarters", string.Empty);

        // Clearing first means each re-initialization replaces the previous entries rather than
        // appending to them.
        ListStarters.Clear();
        // Any parameter that is not an ObservableCollection of ListStarterDisplay, including null,
        // leaves the list empty.
        ObservableCollection<ListStarterDisplay>? collection = parameter as ObservableCollection<ListStarterDisplay>;

        if (collection != null)
        {
            ListStarters.AddRange(collection);
        }
    }

    public ObservableCollection<ListStarterDisplay> ListStarters { get; } = [];

    [RelayCommand]
    public async Task ListStarterSelected(ListStarter listStarter)
    {
        // The analytics event is sent before navigation starts. It passes the selected entry's ID
        // and null for the last argument.
        FirebaseExtensions.SendListStarterItemDetailAnalytics(this, listStarter.ListStarterID, null);
        await NavigateTo(NavigationKeys.Lists.ListStartersDetail, listStarter);
    }
}
