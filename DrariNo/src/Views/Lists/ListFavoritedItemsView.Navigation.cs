/*
 * Ties the favorited-items page to its view model: the constructor hands that view model to the
 * preloader, appearing resets the search while a load is refreshing or grouped products exist,
 * flyout choices send a selection message and may go back, and the back action clears added items
 * before allowing navigation.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using DrariNo.Common.Extensions;
using DrariNo.Models.Messages;
using DrariNo.Models.Static;
using DrariNo.ViewModels.Interfaces;
using DrariNo.ViewModels.Lists;
using DrariNo.ViewModels.Support;
using DrariNo.ViewModels;
using System.Threading.Tasks;

namespace DrariNo.Views.Lists;

[XamlFilePath("Views\\Lists\\ListFavoritedItemsView.xaml")]
public partial class ListFavoritedItemsView : ViewBase
{
    public ListFavoritedItemsView(ListFavoritedItemsViewModel viewModel, IViewModelPreloader viewModelPreloader) : base(viewModel)
    {
        InitializeComponent();

        viewModelPreloader.Add(ViewModel);
    }

    protected override async Task OnAppearingAsync()
    {
        if ((GetValue((b) => b.IsLoading, true) && GetValue((b) => b.IsRefreshing, true)) || GetValue((b) => b.ProductsGrouped, true) != null)
        {
            var viewModel = GetValue((b) => b, true);
            await viewModel.ResetSearchCommand.ExecuteAsync(viewModel);
        }
    }

    protected override async Task ExecuteAfterFlyoutCommand(MainFlyoutOption option)
    {
        if (option == MainFlyoutOption.HOME_SCREEN)
        {
            Messenger.Send(new SelectedItemsMessage(Constants.FavoritedItems, true));
            var viewModel = GetValue((b) => b, true);
            await viewModel.GoBackCommand.ExecuteAndIgnoreIfAlreadyRunningAsync(viewModel);
        }

        if (option == MainFlyoutOption.VIEW_LIST)
        {
            // Choosing the list view always sends an empty selection, but goes back only while
            // this view or a modal is showing.
            Messenger.Send(new SelectedItemsMessage(string.Empty));
            var viewModel = GetValue((b) => b, true);
            if (viewModel.IsViewVisible || viewModel.IsModalOpen)
            {
                await viewModel.GoBackCommand.ExecuteAndIgnoreIfAlreadyRunningAsync(viewModel);
            }
        }
    }

    protected override bool HandleBackAction()
    {
        var viewModel = GetValue((b) => b, true);
        // With favorites added, back calls the select-all command with false and returns true to
        // consume the press; otherwise it returns false.
        if (viewModel.IsFavoritedItemsAdded)
        {
            viewModel.SelectAllAddOrRemoveCommand.Execute(false);
            return true;
        }

        return false;
    }
}
