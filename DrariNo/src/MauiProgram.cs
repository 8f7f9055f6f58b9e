/*
 * Builds the MAUI application in a fixed order. Embedded JSON configuration files are layered into
 * the builder's configuration, then plugins and an app-link lifecycle handler are hooked up.
 * Services, views and view models are then registered in the container, and navigation keys are
 * mapped to view types on a single NavigationService instance. The preference and device services
 * are registered before the settings migration resolves them, and every registration happens
 * before Build, which creates the app's container from the collection. Two temporary service
 * providers are built from the same collection before Build, and only objects registered as
 * ready-made instances are shared between them and the final container.
 */
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using FFImageLoading;
using Maui.GoogleMaps.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Identity.Client;
using Mopups.Hosting;
using Mopups.Services;
using DrariNo.Configuration;
using DrariNo.Controls.View;
using DrariNo.Services.Api.Ads;
using DrariNo.Services.Api.AppStatus;
using DrariNo.Services.Api.Coupons;
using DrariNo.Services.Api.Customers;
using DrariNo.Services.Api.Lists;
using DrariNo.Services.Api.Recipes;
using DrariNo.Services.Api.Recommendations;
using DrariNo.Services.Api.MobileFirst;
using DrariNo.Services.Api.Shared;
using DrariNo.Services.Api.Store;
using DrariNo.Services.Api.More;
using DrariNo.Services.Configuration;
using DrariNo.Services.Core;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using DrariNo.Services.Misc;
using DrariNo.Services.Store;
using DrariNo.ViewModels;
using DrariNo.Services.Azure;
using DrariNo.ViewModels.Dialogs;
using DrariNo.ViewModels.Drawers;

namespace DrariNo;

/// <summary>
/// Static startup class whose only public entry point is CreateMauiApp. The private helpers are
/// called only from it, and in a set order.
/// </summary>
[ExcludeFromCodeCoverage(Justification = "MAUI Program")]
public static class MauiProgram
{
    /// <summary>
    /// These are embedded resource names, looked up with an "DrariNo." prefix. They are added in
    /// this order, so a key in a later file overrides the same key in an earlier one. For example,
    /// a value in configuration.services.json wins over configuration.general.json.
    /// </summary>
    private static readonly string[] _configurationFiles =
    {
        "configuration.general.json",
        "configuration.onboarding.json",
        "configuration.b2c.json",
        "configuration.services.json"
    };

    /// <summary>
    /// Builds the app. The configuration is layered first, so IConfiguration (which the builder
    /// puts in the container) holds it when ConfigureServices reads it. Then the services, the
    /// routes and the settings migration; Build runs IocConfigurationService, which hands the
    /// container to Ioc.Default. App links reach HandleAppLink through the lifecycle event
    /// "AppLink" (an Action&lt;string&gt;), which the host invokes with the link it was handed.
    /// </summary>
    public static MauiApp CreateMauiApp()
    {
        // builder.Configuration is a ConfigurationManager, so sources added to it can be read
        // straight away. Nothing needs to be built first.
        var builder = MauiApp.CreateBuilder();

        // This must run before UseGoogleMaps below reads General:GoogleAPIKey. If it ran later, or
        // if no embedded file defines that key, the indexer returns null and null is what gets
        // passed on.
        ConfigureConfiguration(builder.Configuration);

        // UseMauiApp<App> makes App the application type the host creates. The other calls plug in
        // popups, image loading and maps.
        builder
            .UseMauiApp<App>()
            .ConfigureMopups()
            .UseFFImageLoading()
            .UseGoogleMaps(builder.Configuration["General:GoogleAPIKey"]);
        // The toolkit's and the barcode reader's namespaces are not imported in this file.
        global::CommunityToolkit.Maui.AppHostBuilderExtensions.UseMauiCommunityToolkit(builder);
        // Like the toolkit call above, this is an extension method called in its static form, so
        // it behaves exactly like builder.UseBarcodeReader().
        global::ZXing.Net.Maui.Controls.AppHostBuilderExtensions.UseBarcodeReader(builder);

        // Lifecycle events are matched by name. The handler only runs if the platform side raises
        // an event named exactly "AppLink" with a string argument.
        global::Microsoft.Maui.LifecycleEvents.MauiAppHostBuilderExtensions.ConfigureLifecycleEvents(builder, events =>
        {
            events.AddEvent<Action<string>>("AppLink", HandleAppLink);
        });

        // Services must be registered before MigrateAppSettings, which resolves
        // IPreferencesService and IDeviceService from the collection. Called in the other order,
        // both would resolve to null and the migration would be skipped without any error.
        ConfigureServices(builder.Services);
        ConfigureNavigation(builder.Services);
        // Runs before Build, so a converted AppVersion value is already stored before any service
        // built by the final container reads settings.
        MigrateAppSettings(builder.Services);

        // Build creates the app's service provider from the collection as it stands now. It also
        // runs the registered IMauiInitializeService instances, as described above.
        return builder.Build();
    }

    /// <summary>
    /// Registers the app's services. Configuration, preferences and device services are created
    /// here as ready-made instances, because ApplicationSettings needs them before any container
    /// exists. Most other services are type registrations that the container constructs on first
    /// resolve.
    /// </summary>
    private static void ConfigureServices(IServiceCollection services)
    {
        // Configuration
        var configurationService = new ConfigurationService(services.BuildServiceProvider().GetService<IConfiguration>());
        // The provider built on the line above is a throwaway container used only to fetch
        // IConfiguration. Registering the resulting object as an instance means the final
        // container hands out this same object rather than building a new one.
        services.AddSingleton<IConfigurationService>(configurationService);

        // Required preferences service for Application-based storage to not leave ApplicationSettings broken anymore and not break migration logic
        var preferencesService = new PreferencesService(configurationService);
        // Registered as an instance so that ApplicationSettings, the final container and the
        // temporary provider in MigrateAppSettings all use one PreferencesService object.
        services.AddSingleton<IPreferencesService>(preferencesService);

        // Required device service for versioning and identification to not leave ApplicationSettings broken anymore and not break migration logic
        var deviceService = new DeviceService(configurationService);
        // Same reasoning as the preferences service: a single DeviceService object is shared by
        // ApplicationSettings and every container built from this collection.
        services.AddSingleton<IDeviceService>(deviceService);

        // Initialize Application Settings with wrapped device specific services
        ApplicationSettings.Initialize(preferencesService, deviceService);

        // Services
        services.AddSingleton<ISharedService, SharedService>();
        services.AddSingleton<IShoppingListService, ShoppingListService>();
        services.AddSingleton<IDiagnosticService, DiagnosticService>();

        // Registered as an instance, so it is constructed here, before any container exists, and
        // cannot receive services through its constructor.
        services.AddSingleton<IMauiInitializeService>(new IocConfigurationService());
        services.AddSingleton<IConnectivityService, ConnectivityService>();
        services.AddSingleton<ISettingsService, SettingsService>();
        services.AddSingleton<IAnalyticService, AnalyticService>();
        services.AddSingleton<IPlatformAnalyticsService, PlatformAnalyticsService>();
        services.AddSingleton<ILocalizationService, LocalizationService>();
        services.AddSingleton<IShareService, ShareService>();
        services.AddSingleton<IFlybuyService, FlybuyService>();
        services.AddSingleton<IDiagnosticService, DiagnosticService>();
        services.AddSingleton<IReceiptsService, ReceiptsService>();
        services.AddSingleton<IRecipeService, RecipeService>();
        services.AddSingleton<IInboxMessageManager, InboxMessageManager>();
        services.AddSingleton<IInAppMessageManager, InAppMessageManager>();
        services.AddSingleton<IRegisterMobilePush, RegisterMobilePush>();
        services.AddSingleton<IGoogleApiService, GoogleApiService>();
        services.AddSingleton<IIdentityService, IdentityService>();
        services.AddSingleton<IPlatformAuthBuilder, PlatformAuthBuilder>();

        services.AddSingleton<IShellService, ShellService>();
        services.AddSingleton<IShoppingListService, ShoppingListService>();
        services.AddSingleton<ICouponService, CouponService>();
        services.AddSingleton<ICustomerService, CustomerService>();
        services.AddSingleton<IEagleEyeService, EagleEyeService>();
        
        // Shared
        services.AddSingleton<IWalletService, WalletService>();
        services.AddSingleton<IRecommendationsService, RecommendationsService>();
        
        // Ad
        services.AddSingleton<IFlippService, FlippService>();
        
        // Store
        services.AddSingleton<IStoreService, StoreService>();
        
        // App Status
        services.AddSingleton<IAppStatusService, AppStatusService>();
        // Transient with a factory, so each resolve gets its own TimerService.
        // TimeSpan.FromSeconds(3).TotalMilliseconds is the double 3000.0, which is passed to the
        // constructor.
        services.AddTransient<ITimerService>(_ => new TimerService(TimeSpan.FromSeconds(3).TotalMilliseconds));
        services.AddSingleton<IPDFGeneratorService, PDFGeneratorService>();

        // Banner
        services.AddSingleton<IBannerService, BannerService>();

        // MobileFirst
        services.AddSingleton<IMobileFirstService, MobileFirstService>();

        //Dynatrace Service
        services.AddSingleton<IDynatraceService, DynatraceService>();
    }

    /// <summary>
    /// Maps navigation keys to view types and registers views and view models in the container.
    /// Register, RegisterPopup and RegisterTab are called on the one NavigationService object built
    /// at the top. Views and view models are mostly transient, so each resolve creates a fresh
    /// instance, while the tab landing view models, the splash objects and a few others are
    /// singletons that keep their state for the app's lifetime.
    /// </summary>
    private static void ConfigureNavigation(IServiceCollection services)
    {
        // Created directly rather than by the container, so the Register calls below configure the
        // very object that the container later hands out.
        var navigationService = new NavigationService(MopupService.Instance);

        // This is an instance registration, so every later Register or RegisterPopup call on
        // navigationService is visible to anyone who resolves INavigationService, even though
        // those calls happen after this line.
        services.AddSingleton<INavigationService>(navigationService);

        //Register Global Dialogs

        services.AddTransient<Views.Dialogs.LeavingAppDialogView>();
        services.AddTransient<ViewModels.Dialogs.LeavingAppDialogViewModel>();
        // A singleton, so every consumer shares one WalletDrawerViewModel and its state, unlike
        // the transient dialog view model above.
        services.AddSingleton<WalletDrawerViewModel>();

        //Register Onboarding Dialogs
        services.AddTransient<Views.Dialogs.Onboarding.EnableReceiptsDialogView>();
        services.AddTransient<ViewModels.Dialogs.Onboarding.EnableReceiptsDialogViewModel>();

        services.AddTransient<ViewModels.Dialogs.Onboarding.FindYourStoreDialogViewModel>();
        services.AddTransient<Views.Dialogs.Onboarding.FindYourStoreDialogView>();

        //Register Store Dialogs
        services.AddTransient<Views.Dialogs.SelectFavoriteStoreView>();
        services.AddTransient<ViewModels.Dialogs.SelectFavoriteStoreViewModel>();

        //Register List Dialogs
        services.AddTransient<Views.Dialogs.RemoveCheckedItemsDialogView>();
        services.AddTransient<ViewModels.Dialogs.RemoveCheckedItemsDialogViewModel>();

        // Register Rewards Dialogs
        services.AddTransient<Views.Tutorials.PercentBackOffersTutorialView>();
        services.AddTransient<ViewModels.Tutorials.PercentBackOffersTutorialViewModel>();

        //Register Dialogs
        navigationService.RegisterPopup<Views.Dialogs.LeavingAppDialogView>(NavigationKeys.Dialogs.LeavingAppDialog);
        navigationService.RegisterPopup<Views.Dialogs.Onboarding.EnableReceiptsDialogView>(NavigationKeys.Dialogs.EnableReceiptsDialog);
        navigationService.RegisterPopup<Views.Dialogs.Onboarding.FindYourStoreDialogView>(NavigationKeys.Dialogs.FindYourStoreDialog);
        navigationService.RegisterPopup<Views.Dialogs.SelectFavoriteStoreView>(NavigationKeys.Dialogs.SelectFavoriteStore);
        navigationService.RegisterPopup<Views.Dialogs.RemoveCheckedItemsDialogView>(NavigationKeys.Lists.DialogRemoveCheckedItems);
        navigationService.RegisterPopup<Views.Tutorials.PercentBackOffersTutorialView>(NavigationKeys.Dialogs.PercentBackOffersTutorial);

        //Register More
        services.AddTransient<Views.More.DiagnosticsView>();
        services.AddTransient<ViewModels.More.DiagnosticsViewModel>();

        //Register More Popup Services
        navigationService.RegisterPopup<Views.More.DiagnosticsView>(NavigationKeys.More.Diagnostics);

        //Register Lists
        services.AddTransient<AddSingleItemViewModel>();
        services.AddTransient<Views.Dialogs.AddSingleItemView>();

        //Register Popup Services
        navigationService.RegisterPopup<Views.Dialogs.AddSingleItemView>(NavigationKeys.Lists.DialogAddSingleItem);

        //Register AddMultipleItems Popup Services
        services.AddTransient<AddMultipleItemsViewModel>();
        services.AddTransient<Views.Dialogs.AddMultipleItemsView>();

        //Register Popup Services
        navigationService.RegisterPopup<Views.Dialogs.AddMultipleItemsView>(NavigationKeys.Lists.DialogAddMultipleItems);

        //Register Lists
        services.AddTransient<CreateShoppingListViewModel>();
        services.AddTransient<Views.Dialogs.CreateShoppingListView>();

        //Register Popup Services
        navigationService.RegisterPopup<Views.Dialogs.CreateShoppingListView>(NavigationKeys.Lists.DialogCreateShoppingList);

        //Register Lists
        services.AddTransient<DeleteShoppingListConfirmViewModel>();
        services.AddTransient<Views.Dialogs.DeleteShoppingListConfirmView>();

        //Register Popup Services
        navigationService.RegisterPopup<Views.Dialogs.DeleteShoppingListConfirmView>(NavigationKeys.Lists.DialogDeleteShoppingList);

        //Register Lists
        services.AddTransient<RenameShoppingListDialogViewModel>();
        services.AddTransient<Views.Dialogs.RenameShoppingListDialogView>();

        //Register Popup Services
        navigationService.RegisterPopup<Views.Dialogs.RenameShoppingListDialogView>(NavigationKeys.Lists.DialogRenameShoppingList);

        //Register Error Dialogs
        services.AddTransient<ViewModels.Dialogs.ForceUpdateApplicationViewModel>();
        services.AddTransient<Views.Dialogs.ForceUpdateApplicationView>();
        navigationService.RegisterPopup<Views.Dialogs.ForceUpdateApplicationView>(NavigationKeys.Dialogs.ForceUpdateApplication);

        services.AddTransient<ViewModels.Dialogs.RecommendUpdateApplicationViewModel>();
        services.AddTransient<Views.Dialogs.RecommendUpdateApplicationView>();
        navigationService.RegisterPopup<Views.Dialogs.RecommendUpdateApplicationView>(NavigationKeys.Dialogs.RecommendUpdateApplication);

        //Register Tutorials
        services.AddTransient<ViewModels.Tutorials.ListTutorialViewModel>();
        services.AddTransient<ViewModels.Tutorials.RewardsTutorialViewModel>();
        services.AddTransient<ViewModels.Tutorials.AdTutorialViewModel>();
        services.AddTransient<Views.Tutorials.ListTutorialView>();
        services.AddTransient<Views.Tutorials.RewardsTutorialView>();
        services.AddTransient<Views.Tutorials.AdTutorialView>();

        //Register Popup Services
        navigationService.RegisterPopup<Views.Tutorials.ListTutorialView>(NavigationKeys.Lists.ListTutorial);
        navigationService.RegisterPopup<Views.Tutorials.RewardsTutorialView>(NavigationKeys.Rewards.RewardsTutorial);
        navigationService.RegisterPopup<Views.Tutorials.AdTutorialView>(NavigationKeys.Ad.AdTutorial);

        //Register Splash
        services.AddSingleton<Views.SplashView>();
        // The splash view, its view model and ShellViewModel are singletons, so one instance of
        // each lives for the app's lifetime.
        services.AddSingleton<SplashViewModel>();
        services.AddSingleton<ShellViewModel>();

        //Register Onboarding Services
        services.AddTransient<Views.Onboarding.OnboardingLandingView>();
        services.AddTransient<ViewModels.Onboarding.OnboardingLandingViewModel>();

        services.AddTransient<Views.Onboarding.EnrollmentFirstCouponView>();
        services.AddTransient<ViewModels.Onboarding.EnrollmentFirstCouponViewModel>();

        // The key is bound with Register rather than RegisterPopup, unlike the dialogs above.
        // OnboardingLandingView is only added to the container and gets no key in this method.
        navigationService.Register<Views.Onboarding.EnrollmentFirstCouponView>(NavigationKeys.Onboarding.FirstCoupon);

        //Register Ad Services
        services.AddSingleton<ViewModels.Ad.AdLandingViewModel>();

        // AdLandingViewModel, registered just above, is a singleton, so the Ad tab keeps its
        // state. The list and single-ad view models are transient, so each resolve starts fresh.
        services.AddTransient<ViewModels.Ad.AdListViewModel>();
        services.AddTransient<ViewModels.Ad.AdViewModel>();

        services.AddTransient<Views.Ad.AllBogosView>();
        services.AddTransient<ViewModels.Ad.AllBogosViewModel>();

        services.AddTransient<Views.Ad.BogoDetailView>();
        services.AddTransient<ViewModels.Ad.BogoDetailViewModel>();

        // Register the Shell as the main landing page with association to the default tab
        navigationService.RegisterTab<Views.Ad.AdLandingView>(NavigationKeys.Ad.Landing, 1);

        //Register the pages
        navigationService.Register<Views.Ad.AdListView>(NavigationKeys.Ad.All);
        navigationService.Register<Views.Ad.AllBogosView>(NavigationKeys.Ad.AllBogos);
        navigationService.Register<Views.Ad.BogoDetailView>(NavigationKeys.Ad.BogoDetail);

        services.AddTransient<ViewModels.Ad.DealDetailViewModel>();
        services.AddTransient<Views.Ad.DealDetailView>();
        navigationService.Register<Views.Ad.DealDetailView>(NavigationKeys.Ad.DealDetail);
        navigationService.Register<Views.Ad.AdView>(NavigationKeys.Ad.Selected);

        //Register Coupon Services
        services.AddTransient<ViewModels.Coupons.AllCouponsViewModel>();

        navigationService.Register<Views.Coupons.AllCouponsView>(NavigationKeys.Coupons.Landing);
        navigationService.Register<Views.Coupons.CouponDetailView>(NavigationKeys.Coupons.CouponDetail);

        //Register Home Services
        services.AddSingleton<ViewModels.Home.HomeLandingViewModel>();

        // Register the Shell as the main landing page with association to the default tab
        navigationService.RegisterTab<Views.Home.HomeLandingView>(NavigationKeys.Home.Landing, 0);

        // Register Lists Services
        services.AddTransient<ViewModels.Lists.ListDetailViewModel>();
        // The landing view model is a singleton, so the Lists tab keeps its state between visits.
        // The detail and favorites view models are transient and rebuilt on every resolve.
        services.AddSingleton<ViewModels.Lists.ListsLandingViewModel>();
        services.AddTransient<ViewModels.Lists.ListFavoritedItemsViewModel>();

        services.AddTransient<Views.Lists.ListDetailView>();
        services.AddTransient<Views.Lists.ListFavoritedItemsView>();

        // List Starters
        services.AddTransient<ViewModels.Lists.ListStartersViewModel>();
        services.AddTransient<Views.Lists.ListStartersView>();

        services.AddTransient<ViewModels.Lists.FilterAndSortViewModel>();

        services.AddTransient<ViewModels.Lists.ListStartersDetailViewModel>();
        services.AddTransient<Views.Lists.ListStartersDetailView>();

        // Register the Shell as the main landing page with association to the default tab
        navigationService.RegisterTab<Views.Lists.ListsLandingView>(NavigationKeys.Lists.Landing, 3);

        //Register the pages
        navigationService.Register<Views.Lists.ListDetailView>(NavigationKeys.Lists.ListDetail);
        navigationService.Register<Views.Lists.FilterAndSortView>(NavigationKeys.Lists.ShoppingListFilterAndSort);
        navigationService.Register<Views.Lists.ListFavoritedItemsView>(NavigationKeys.Lists.ListFavoritedItems);

        // List Starters
        navigationService.Register<Views.Lists.ListStartersView>(NavigationKeys.Lists.ListStarters);
        navigationService.Register<Views.Lists.ListStartersDetailView>(NavigationKeys.Lists.ListStartersDetail);
        
        // Add To List Drawers
        services.AddTransient<Views.Lists.Drawers.AddToListDrawerView>();
        services.AddTransient<ViewModels.Lists.Drawers.AddToListDrawerViewModel>();
        navigationService.RegisterPopup<Views.Lists.Drawers.AddToListDrawerView>(NavigationKeys.Lists.DialogAddToListDrawer);

        services.AddTransient<Views.Lists.Drawers.ManageDrawerView>();
        services.AddTransient<ViewModels.Lists.Drawers.ManageDrawerViewModel>();
        navigationService.RegisterPopup<Views.Lists.Drawers.ManageDrawerView>(NavigationKeys.Lists.DialogManageDrawer);
        
        services.AddTransient<Views.Lists.Drawers.ManageFavoritesDrawerView>();
        services.AddTransient<ViewModels.Lists.Drawers.ManageFavoritesDrawerViewModel>();
        navigationService.RegisterPopup<Views.Lists.Drawers.ManageFavoritesDrawerView>(
            NavigationKeys.Lists.DialogManageFavoritesDrawer);

        //Register NewToMyStore
        services.AddTransient<ViewModels.NewToMyStore.NewToMyStoreViewModel>();
        services.AddTransient<Views.NewToMyStore.NewToMyStoreView>();

        navigationService.Register<Views.NewToMyStore.NewToMyStoreView>(NavigationKeys.NewToMyStore.Landing);

        //Register Notes Popup Services
        services.AddTransient<Views.Dialogs.AddNoteView>();
        services.AddTransient<AddNoteViewModel>();

        navigationService.Register<Views.Dialogs.AddNoteView>(NavigationKeys.Dialogs.AddNote);

        // BuyItAgain
        services.AddTransient<ViewModels.BuyItAgain.BuyItAgainViewModel>();
        services.AddTransient<Views.BuyItAgain.BuyItAgainView>();
        navigationService.Register<Views.BuyItAgain.BuyItAgainView>(NavigationKeys.BuyItAgain.Landing);

        // PickedForYouDeals
        services.AddTransient<ViewModels.PickedForYouDeals.PickedForYouDealsViewModel>();
        navigationService.Register<Views.PickedForYouDeals.PickedForYouDealsView>(NavigationKeys.PickedForYouDeals.Landing);

        // ProductDetail
        services.AddTransient<ViewModels.ProductDetailViewModel>();
        services.AddTransient<Views.ProductDetailSummaryView>();
        navigationService.Register<Views.ProductDetailView>(NavigationKeys.ProductDetail.Landing);
        navigationService.Register<Views.ProductDetailSummaryView>(NavigationKeys.ProductDetail.Summary);

        //Register Rewards Services
        services.AddSingleton<ViewModels.Rewards.RewardsLandingViewModel>();
        services.AddTransient<ViewModels.Coupons.CouponDetailViewModel>();
        services.AddTransient<ViewModels.Coupons.CouponSortViewModel>();

        // Register the Shell as the main landing page with association to the default tab
        navigationService.RegisterTab<Views.Rewards.RewardsLandingView>(NavigationKeys.Rewards.Landing, 2);
        navigationService.Register<Views.Coupons.CouponSortView>(NavigationKeys.Rewards.SortBy);

        //MyClippedSaving
        services.AddTransient<Views.Rewards.MyClippedSavingsView>();
        services.AddTransient<ViewModels.Rewards.MyClippedSavingsViewModel>();
        navigationService.Register<Views.Rewards.MyClippedSavingsView>(NavigationKeys.Rewards.MyClippedSavings);

        //Register ShoppingLists Popup Services
        services.AddTransient<Views.ShoppingLists.ChooseShoppingListView>();
        services.AddTransient<ViewModels.ShoppingLists.ChooseShoppingListViewModel>();

        //Register Popup Services
        navigationService.Register<Views.ShoppingLists.ChooseShoppingListView>(
            NavigationKeys.ShoppingLists.ChooseShoppingList);

        //Register More
        services.AddSingleton<ViewModels.More.MoreLandingViewModel>();
        services.AddTransient<ViewModels.More.MyProfileViewModel>();
        services.AddTransient<Views.More.MyProfileView>();
        services.AddTransient<ViewModels.More.UpdateProfileInfoViewModel>();
        services.AddTransient<Views.More.UpdateProfileInfoView>();
        services.AddTransient<Views.More.PointsHistoryView>();
        services.AddTransient<Views.Help.RewardsFaqView>();

        services.AddTransient<ViewModels.More.PointsHistoryViewModel>();

        //Register ManageAccount
        services.AddTransient<ViewModels.More.ManageAccountViewModel>();
        services.AddTransient<Views.More.ManageAccountView>();

        //Register AccountDeletion
        services.AddTransient<Views.More.AccountDeletionView>();

        //Register Legal
        services.AddTransient<ViewModels.More.LegalViewModel>();

        //Register NativeBrowser
        services.AddTransient<Views.More.NativeBrowserView>();
        services.AddTransient<ViewModels.More.NativeBrowserViewModel>();

        //Register MyReceipts
        services.AddTransient<Views.More.MyReceiptsView>();
        services.AddTransient<ViewModels.More.MyReceiptsViewModel>();

        //Register ReceiptDetail
        services.AddTransient<Views.More.ReceiptDetailView>();
        services.AddTransient<ViewModels.More.ReceiptDetailViewModel>();

        //Register EReceiptAddToShoppingList
        services.AddTransient<Views.More.EReceiptAddToShoppingListView>();
        services.AddTransient<ViewModels.More.EReceiptAddToShoppingListViewModel>();

        //register my preference

        services.AddTransient<Views.More.MyPreferencesView>();
        services.AddTransient<ViewModels.More.MyPreferencesViewModel>();

        //Register RecipesLanding
        services.AddTransient<Views.Recipes.RecipesLandingView>();
        services.AddTransient<ViewModels.Recipes.RecipesLandingViewModel>();

        //Register SingleRecipeDetail
        services.AddTransient<Views.Recipes.SingleRecipeDetailView>();
        services.AddTransient<ViewModels.Recipes.SingleRecipeDetailViewModel>();

        //Register Category
        services.AddTransient<Views.Recipes.RecipeCategoryView>();
        services.AddTransient<ViewModels.Recipes.RecipeCategoryViewModel>();

        //Register Category Filter
        services.AddTransient<Views.Recipes.RecipeCategoryFilterView>();
        services.AddTransient<ViewModels.Recipes.RecipeCategoryFilterViewModel>();

        //Register Category Sort
        services.AddTransient<Views.Recipes.RecipeCategorySortView>();
        services.AddTransient<ViewModels.Recipes.RecipeCategorySortViewModel>();

        //Register Add To Shopping List
        services.AddTransient<Views.Recipes.RecipeAddToShoppingListView>();
        services.AddTransient<ViewModels.Recipes.RecipeAddToShoppingListViewModel>();

        // Register the Shell as the main landing page with association to the default tab
        navigationService.RegisterTab<Views.More.MoreLandingView>(NavigationKeys.More.Landing, 4);

        //Register the pages
        navigationService.Register<Views.More.MyProfileView>(NavigationKeys.More.MyProfile);
        navigationService.Register<Views.More.UpdateProfileInfoView>(NavigationKeys.More.UpdateProfileInfo);
        navigationService.Register<Views.More.ManageAccountView>(NavigationKeys.More.ManageAccount);
        navigationService.Register<Views.More.DeleteAccountView>(NavigationKeys.More.DeleteAccount);
        navigationService.Register<Views.More.PointsHistoryView>(NavigationKeys.More.PointsHistory);
        navigationService.Register<Views.More.LegalView>(NavigationKeys.More.Legal);
        navigationService.Register<Views.More.NativeBrowserView>(NavigationKeys.More.NativeBrowser);
        navigationService.Register<Views.More.MyReceiptsView>(NavigationKeys.More.MyReceipts);
        navigationService.Register<Views.More.ReceiptDetailView>(NavigationKeys.More.ReceiptDetail);
        navigationService.Register<Views.More.EReceiptAddToShoppingListView>(NavigationKeys.More.EReceiptAddToShopping);
        navigationService.Register<Views.More.MyPreferencesView>(NavigationKeys.More.MyPreference);
        navigationService.Register<Views.Recipes.RecipesLandingView>(NavigationKeys.Recipes.Landing);
        navigationService.Register<Views.Recipes.RecipeCategoryView>(NavigationKeys.Recipes.RecipeCategory);


        //Register Popup Services
        navigationService.RegisterPopup<Views.More.AccountDeletionView>(NavigationKeys.More.AccountDeletion);
        navigationService.Register<Views.Recipes.SingleRecipeDetailView>(NavigationKeys.Recipes.Details);
        navigationService.Register<Views.Recipes.RecipeCategoryFilterView>(NavigationKeys.Recipes.RecipeCategoryFilter);
        navigationService.Register<Views.Recipes.RecipeCategorySortView>(NavigationKeys.Recipes.RecipeCategorySort);
        navigationService.RegisterPopup<Views.Recipes.RecipeAddToShoppingListView>(NavigationKeys.Recipes.RecipeAddToShoppingList);

        //Register Store
        services.AddTransient<ViewModels.Store.SelectStoreViewModel>();
        services.AddTransient<Views.Store.SelectStoreView>();

        services.AddTransient<ViewModels.Store.StoreMapPinViewModel>();
        services.AddTransient<Views.Store.StoreMapPinView>();

        services.AddTransient<ViewModels.Store.StoreDetailsViewModel>();
        services.AddTransient<Views.Store.StoreDetailsView>();

        navigationService.Register<Views.Store.SelectStoreView>(NavigationKeys.Store.SelectStore);

        // Of the three store views registered above, only the map pin view is bound with
        // RegisterPopup.
        navigationService.RegisterPopup<Views.Store.StoreMapPinView>(NavigationKeys.Store.StoreMapPin);

        navigationService.Register<Views.Store.StoreDetailsView>(NavigationKeys.Store.StoreDetails);

        //Register Help Services
        services.AddTransient<ViewModels.Help.HelpDetailViewModel>();
        services.AddTransient<ViewModels.Help.RewardsViewModel>();
        services.AddTransient<ViewModels.Help.RewardsFaqViewModel>();
        services.AddTransient<ViewModels.Help.DigitalCouponsAndWeeklyAdFaqViewModel>();

        services.AddTransient<Views.Help.HelpDetailView>();

        //Register the page
        navigationService.Register<Views.Help.HelpDetailView>(NavigationKeys.Help.Landing);

        //Register the page for Rewards
        navigationService.Register<Views.Help.RewardsView>(NavigationKeys.Help.Rewards);

        //Register the page for Digital Coupons and Weekly Ad
        navigationService.Register<Views.Help.DigitalCouponsAndWeeklyAdFaqView>(NavigationKeys.Help.Digital);

        //Register the page for Rewards FAQ
        navigationService.Register<Views.Help.RewardsFaqView>(NavigationKeys.Help.RewardsFaq);

        //Register Search Services
        services.AddTransient<Views.Search.BarcodeScannerView>();
        services.AddTransient<ViewModels.Search.BarcodeScannerViewModel>();

        services.AddTransient<Views.Search.ProductSearchView>();
        services.AddTransient<ViewModels.Search.ProductSearchViewModel>();

        services.AddTransient<Views.Search.ProductSearchFilterView>();
        services.AddTransient<ViewModels.Search.ProductSearchFilterViewModel>();

        //Register the pages
        navigationService.Register<Views.Search.BarcodeScannerView>(NavigationKeys.Search.BarcodeScanner);
        navigationService.Register<Views.Search.ProductSearchView>(NavigationKeys.Search.SearchPage);
        navigationService.Register<Views.Search.ProductSearchFilterView>(NavigationKeys.Search.SearchFilterPage);

        //Register Flybuy services
        services.AddSingleton<ViewModels.Flybuy.FlybuyOrderViewModel>();

        services.AddTransient<ViewModels.Flybuy.CarDescriptionViewModel>();
        services.AddTransient<ViewModels.Flybuy.PickupViewModel>();
        services.AddTransient<ViewModels.Flybuy.CarParkedViewModel>();
        services.AddTransient<ViewModels.Flybuy.OrderCompleteViewModel>();
        services.AddTransient<ViewModels.Flybuy.LocationPermissionViewModel>();

        //Register Dialogs
        services.AddTransient<Views.Flybuy.OrderNotFoundDialog>();

        //Register the page
        navigationService.Register<Views.Flybuy.CarDescriptionView>(NavigationKeys.Flybuy.CarDescription);
        navigationService.Register<Views.Flybuy.PickupView>(NavigationKeys.Flybuy.Pickup);
        navigationService.Register<Views.Flybuy.CarParkedView>(NavigationKeys.Flybuy.Parked);
        navigationService.Register<Views.Flybuy.OrderCompleteView>(NavigationKeys.Flybuy.OrderComplete);
        navigationService.Register<Views.Flybuy.LocationPermissionView>(NavigationKeys.Flybuy.Location);

        //Register the popup
        navigationService.RegisterPopup<Views.Flybuy.OrderNotFoundDialog>(NavigationKeys.Flybuy.Failed);

        //Register NotificationHistory Services
        services.AddTransient<Views.NotificationHistory.NotificationHistoryView>();
        services.AddTransient<ViewModels.NotificationHistory.NotificationHistoryViewModel>();

        //Register the page
        navigationService.Register<Views.NotificationHistory.NotificationHistoryView>(NavigationKeys.Notifications.Home);

        //Register Misc
        services.AddTransient<Views.Errors.NoInternetConnectionView>();
        services.AddTransient<ViewModels.NoInternetConnectionViewModel>();

        //Register the popup
        navigationService.RegisterPopup<Views.Errors.NoInternetConnectionView>(NavigationKeys.Errors.NoInternet);
    }

    /// <summary>
    /// Reads each embedded JSON file into its own configuration root and chains the roots onto the
    /// manager in array order.
    /// </summary>
    private static void ConfigureConfiguration(ConfigurationManager manager)
    {
        // Resources are looked up in the assembly that contains this code. For example,
        // configuration.general.json must be embedded in the app assembly under the name
        // DrariNo.configuration.general.json.
        var assembly = Assembly.GetExecutingAssembly();

        foreach (var file in _configurationFiles)
        {
            // GetManifestResourceStream returns null when no resource has that name.
            var stream = assembly.GetManifestResourceStream($"DrariNo.{file}");

            // A missing file is skipped without an error, so the files that are present still load
            // and their keys still apply.
            if (stream != null)
            {
                // The stream's JSON is parsed when Build is called. A stream that is not valid
                // JSON throws here and stops app startup.
                var config = new ConfigurationBuilder()
                    .AddJsonStream(stream)
                    .Build();

                // AddConfiguration adds the built root as a new source on the manager. A source
                // added later takes precedence for keys it shares with earlier sources.
                manager.AddConfiguration(config);
            }
        }
    }

    /// <summary>
    /// Runs the one-time conversion of the stored AppVersion value. It resolves the preferences and
    /// device services from a second temporary provider built from the same collection.
    /// </summary>
    private static void MigrateAppSettings(IServiceCollection services)
    {
        // Create a temporary service provider to get the services for migration
        ServiceProvider tempProvider = services.BuildServiceProvider();
        // Both services were registered as instances in ConfigureServices, so this temporary
        // provider returns those same objects. GetService returns null for a service type that was
        // never registered.
        IPreferencesService? preferencesService = tempProvider.GetService<IPreferencesService>();
        IDeviceService? deviceService = tempProvider.GetService<IDeviceService>();

        // Both checks pass whenever ConfigureServices has run first.
        // ApplicationSettings.Initialize is then called a second time, with the same two objects
        // as before.
        if (preferencesService != null && deviceService != null)
        {
            // Initialize Application Settings
            ApplicationSettings.Initialize(preferencesService, deviceService);

            // Handle migration from old format to new format
            MigrateSettings(preferencesService);
        }
    }

    /// <summary>
    /// Treats any exception from reading ApplicationSettings.AppVersion as the sign that the stored
    /// value is in the older integer form. In that case the value is rewritten as a version string.
    /// </summary>
    private static void MigrateSettings(IPreferencesService preferencesService)
    {
        // The catch below is bare, so an exception of any type thrown by the getter leads into the
        // conversion path.
        try
        {
            // Try to access a property to see if migration is needed
            _ = ApplicationSettings.AppVersion;
        }
        catch
        {
            // Migration needed - this would be the case for existing installations
            int oldVersion = preferencesService.Get("AppVersion", -1);

            // -1 is the default passed to Get, so it means that no AppVersion value is stored. In
            // that case nothing is written.
            if (oldVersion != -1)
            {
                // Convert old version to new version
                var version = new Version(oldVersion, 0, 0);
                // Worked example: a stored integer 5 becomes new Version(5, 0, 0), whose
                // ToString() is "5.0.0", and that string replaces the integer. A stored value
                // below -1 makes the Version constructor throw, and that exception leaves this
                // method because it is raised inside the catch block.
                preferencesService.Set("AppVersion", version.ToString());
            }
        }
    }

    /// <summary>
    /// Receives the link string from the "AppLink" lifecycle event, turns it into a Uri and
    /// forwards it to the running Application.
    /// </summary>
    private static void HandleAppLink(string url)
    {
        // RelativeOrAbsolute accepts both a full URI and a relative one, such as a bare path like
        // /coupons. A null string, or one TryCreate rejects, is dropped without an error.
        if (Uri.TryCreate(url, UriKind.RelativeOrAbsolute, out var uri))
        {
            // The null-conditional operator means a link that arrives while no Application exists
            // is dropped. Otherwise SendOnAppLinkRequestReceived hands the Uri to the
            // Application's OnAppLinkRequestReceived.
            Microsoft.Maui.Controls.Application.Current?.SendOnAppLinkRequestReceived(uri);
        }
    }
}
