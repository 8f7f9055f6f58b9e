/*
 * Serves as the favorites drawer, which does no work on the favorites itself. Each command first
 * hides the popup and then sends an UpdateFavoritedItemsMessage through
 * StrongReferenceMessenger.Default. The message type says whether to add a favorites list, open
 * filter and sort, or remove a favorites list. Whatever recipient is registered for the message
 * carries out the action.
 */
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using DrariNo.ViewModels.Messages;

namespace DrariNo.ViewModels.Lists.Drawers;

public partial class ManageFavoritesDrawerViewModel : ViewModelBase
{
    private readonly ILocalizationService _localizationService;

    #region Constructor

    public ManageFavoritesDrawerViewModel(INavigationService navigationService,
        IConfigurationService configurationService,
        IDynatraceService dynatraceService, ILocalizationService localizationService)
        : base(navigationService, configurationService, dynatraceService) => _localizationService = localizationService;

    #endregion

    #region Commands

    [RelayCommand]
    private async Task AddFavoritesItemsListAsync()
    {
        // The drawer closes before the message is sent, so the recipient reacts after the popup is
        // gone.
        await HidePopup();

        StrongReferenceMessenger.Default.Send(
            new UpdateFavoritedItemsMessage(UpdateFavoritedItemsMessageTypes.AddFavoritesList));
    }

    [RelayCommand]
    private async Task NavigateToFilterAndSortAsync()
    {
        await HidePopup();

        // The message carries only a type. The recipient decides which items are affected and
        // where to navigate.
        StrongReferenceMessenger.Default.Send(new UpdateFavoritedItemsMessage(UpdateFavoritedItemsMessageTypes
            .NavigateToFilterAndSort));
    }

    [RelayCommand]
    private async Task RemoveListItemsAsync()
    {
        await HidePopup();

        StrongReferenceMessenger.Default.Send(
            new UpdateFavoritedItemsMessage(UpdateFavoritedItemsMessageTypes.RemoveFavoritesList));
    }

    #endregion
}
