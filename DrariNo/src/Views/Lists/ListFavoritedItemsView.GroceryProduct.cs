/*
 * Part of the favorites list view: the constructor sets up the list container's validation, empty
 * state, header template and layout, and LoadGroceryProduct opens a screen for one chosen
 * favorited privilege. A privilege in an attribute group named "Free Flyer" opens web content.
 * That content shows as a modal external-link view when the whitelist manager does not treat the
 * URL's origin as an extended-load domain, and as an in-page web view when it does. Any other
 * privilege opens a grocery detail modal built from the main view's view model state.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Views;
using FlybuySDK.Data;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using DrariNo.Adapters;
using DrariNo.Behaviors;
using DrariNo.Constants;
using DrariNo.Controls;
using DrariNo.Controls.InputFields;
using DrariNo.Controls.List;
using DrariNo.Controls.SecondaryInollocking;
using DrariNo.ViewModels;
using Resource = DrariNo.Utilities.Resource;

namespace DrariNo.Views.Lists;

public partial class ListFavoritedItemsView
    : ViewBase
{
    /// <summary>
    /// Does nothing when uc is null; every other path ends in exactly one awaited navigation push.
    /// </summary>
    private async Task LoadGroceryProduct(UserPrivilege uc)
    {
        if (uc != null)
        {
            // False when Privilege or AttributeGroups is null, and any group whose match, group or
            // name is null compares as null and never matches. Trimming lets a name like " FREE
            // FLYER " still count.
            bool isFree =
                uc.Privilege?.AttributeGroups != null
                && uc.Privilege.AttributeGroups.Any(x =>
                    string.Equals(
                        x.AttributeMatch?.Group?.Name?.Trim(),
                        "Free Flyer",
                        StringComparison.OrdinalIgnoreCase
                    )
                );
            if (isFree)
            {
                // Casts this view's BindingContext; it throws if the context is another type, and
                // this happens only on the free branch.
                var viewModel = (ListFavoritedItemsViewModel)BindingContext;
                string url = uc.Privilege.Url;
                if (
                    !Main.WhiteListManager.IsExtendedLoadDomain(
                        $"{Domain.GetDomainName(url)}://{Domain.GetHostValue(url)}"
                    )
                )
                {
                    // Not an extended-load domain: the page opens as a modal external-link view,
                    // passing empty strings for the two text arguments and taking its title from a
                    // resource string.
                    await NavigationService.PushModalAsync(
                        () =>
                            new ExternalLinkNavigationView(
                                url,
                                "",
                                "",
                                ExternalLinkMode.GroceryFlyerProduct
                            )
                            {
                                BindingContext = new ExternalLinkNavigationViewModel(
                                    section: SectionStore.Shop,
                                    logTracking: null
                                )
                                {
                                    AssociateId = viewModel.SelectedView,
                                    CouponType = uc.Privilege.Type,
                                    IsFree = isFree,
                                    Title = Resource.NowViewing_Flipp,
                                },
                            }
                    );
                }
                else
                {
                    // An extended-load domain opens inside the in-page web view instead, and only
                    // this path passes the lead coordinates from this view's view model.
                    await NavigationService.PushInOllockingAsync(
                        () =>
                            new WebPageInOllockingView()
                            {
                                BindingContext = new BaseWebPageViewModel(
                                    new ExternalLinkNavigationViewModel(
                                        mode: ExternalLinkMode.GroceryFlyerProduct,
                                        section: SectionStore.Shop
                                    )
                                )
                                {
                                    AssociateId = viewModel.SelectedView,
                                    IsFree = isFree,
                                    CouponType = uc.Privilege.Type,
                                    LeadLatitude = viewModel.LeadLatitude,
                                    LeadLongitude = viewModel.LeadLongitude,
                                },
                            }
                    );
                }
            }
            else
            {
                // Non-free privileges read state from the main view's BindingContext, not from
                // this view's; the cast throws if that context is not a MainViewModel.
                MainViewModel viewModel = (MainViewModel)Main.BindingContext;
                // The detail view gets a one-item list holding uc, with IndexUserFav 0 selecting
                // it. Its button state is PrintDetail only when the type is exactly "Ad"
                // (case-sensitive), and BackMyOffer otherwise, including when Privilege is null.
                await NavigationService.PushModalAsync(
                    () =>
                        new GroceryDetailItemsView
                        {
                            BindingContext = new UserMainViewModel()
                            {
                                SetImageEvent = Main.GetOfferScreenEvent(),
                                ViewUserFav = new List<UserPrivilege>() { uc },
                                ButtonState = uc.Privilege?.Type == "Ad"
                                    ? ScreenButtonState.PrintDetail
                                    : ScreenButtonState.BackMyOffer,
                                AreaId = viewModel.AreaID,
                                IsNavFromGallery = 1,
                                OffersType = viewModel.OfferType,
                                SelectedView = uc.AssociateID,
                                CentroidPrivilege = 0,
                                IndexUserFav = 0,
                                LeadLatitude = viewModel.TabData?.LeadLatitude,
                                LeadLongitude = viewModel.TabData?.LeadLongitude,
                                TabData = viewModel.TabData,
                                GeoLocation = viewModel.GeoLocation,
                                UserPlace = viewModel.UserPlace,
                                UseMainState = true,
                                MainState = viewModel.MainState,
                                AttachedMainViewModel = viewModel,
                            },
                        }
                );
            }
        }
    }

    /// <summary>
    /// Passes the screen name and event category to ViewBase.
    /// </summary>
    public ListFavoritedItemsView()
        : base("List_Favorited_View", EventCategory.NE)
    {
        // Must run first, because it loads the XAML that assigns listContainer, which every later
        // line uses.
        this.InitializeComponent();
        // A single favorited item passes validation only when it is non-null.
        listContainer.ListView.Validate = new FormValidate<UserPrivilege>(
            Resource.ValidateMessage_Favourite,
            (x) => x != null
        );
        // Shows the empty state unless the sequence has at least one item. A null sequence gives
        // null > 0, which is false, so it also counts as empty.
        listContainer.ListRepeaterView.EmptyViewReturn = new FormValidate<IEnumerable<UserPrivilege>>(
            Resource.ValidateMessage_Favourite,
            (x) => x?.Count() > 0,
            "emptyText"
        );
        // Supplies the favorites-specific attributes for that empty state.
        listContainer.ListRepeaterView.EmptyViewAttributes = RepeaterViewStatic.FavouriteEmptyAdapter();

        // The factory builds a new ProductFirstGroupHeader each time the binder asks for a
        // template.
        listContainer.ListRepeaterView.DataSource.DataBinder.LoadDataTemplate = () =>
            new ProductFirstGroupHeader();
        // Makes the underlying Android recycler view fill its parent in both width and height.
        listContainer.ListView.BaseRecyclerView.LayoutParameters = new ViewGroup.LayoutParams(
            ViewGroup.LayoutParams.MatchParent,
            ViewGroup.LayoutParams.MatchParent
        );
    }
}
