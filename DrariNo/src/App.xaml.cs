/*
 * Starts the app on a splash page, forces the light theme and adds the brand style dictionary,
 * then reacts to lifecycle events by sending messenger notifications. On resume it syncs the
 * shopping list when the shell is showing and tells the visible view to resume. It also
 * re-identifies the user with the Dynatrace agent; on sleep it ends the agent visit. Incoming app
 * links on the Flybuy domain store a redemption code and return to the home page. Any other link
 * goes to the deep link router on the main thread.
 */
using CommunityToolkit.Mvvm.DependencyInjection;
using CommunityToolkit.Mvvm.Messaging;
using Dynatrace.MAUI;
using DrariNo.ViewModels;
using DrariNo.ViewModels.Helpers;
using DrariNo.Models.Messages;
using DrariNo.Resources.Styles;
using DrariNo.Services.Api.Lists;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using DrariNo.Views;
using DrariNo.Views.Home;
using System.Web;

namespace DrariNo
{
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage(Justification = "App")]
    public partial class App : Application
    {
        /// <summary>
        /// Resolved from the IoC container on first use; a null result is not cached, so the next
        /// access tries again.
        /// </summary>
        private IShoppingListService _shoppingListService;
        private IShoppingListService ShoppingListService =>
            _shoppingListService ??= Ioc.Default.GetService<IShoppingListService>();
        public App()
        {
            InitializeComponent();
            UserAppTheme = AppTheme.Light;

            // Initial Splash Page.
            MainPage = new SplashView();

            // Without a current application resource set, the constructor stops here, skipping
            // both the brand dictionary and the startup event.
            var mergedDictionaries = Application.Current?.Resources.MergedDictionaries;
            if (mergedDictionaries == null)
            {
                return;
            }

            mergedDictionaries.Add(new BrandMelleVio());
            Ioc.Default.GetService<IAnalyticService>()?.TrackEvent("App_Startup", new Dictionary<string, string> { { "MAUI", "Welcome to MAUI" } });
        }

        protected override void OnStart()
        {
            WeakReferenceMessenger.Default.Send(new ApplicationStartedMessage());

            base.OnStart();
        }

        protected override async void OnResume()
        {
            // Syncing happens only after the shell has replaced the splash page, and the resumed
            // message is sent only once the sync has finished.
            if (this.MainPage is AppShell && ShoppingListService != null)
            {
                await ShoppingListService.SyncAsync();
            }
            WeakReferenceMessenger.Default.Send(new ApplicationResumedMessage());

            base.OnResume();

            // The shell's current page is checked first; a ViewBase set directly as the main page
            // is resumed in the other branch.
            if (MainPage is AppShell appShell && appShell.CurrentPage is ViewBase viewXamlBase)
            {
                viewXamlBase.Resume();
            }
            else if (MainPage is ViewBase viewBase)
            {
                viewBase.Resume();
            }

            if (!string.IsNullOrEmpty(ApplicationSettings.UserMemberNumber))
            {
                Agent.Instance.IdentifyUser(ApplicationSettings.UserMemberNumber);
            }
        }

        protected override void OnSleep()
        {
            WeakReferenceMessenger.Default.Send(new ApplicationSleepingMessage());

            base.OnSleep();

            // The agent visit is ended after the base sleep handling and the sleeping message.
            Agent.Instance.EndVisit();
        }

        protected override async void OnAppLinkRequestReceived(Uri uri)
        {
            base.OnAppLinkRequestReceived(uri);

            try
            {
                var cfg = Ioc.Default.GetService<IConfigurationService>();
                var deviceService = Ioc.Default.GetService<IDeviceService>();
                var flybuyService = Ioc.Default.GetService<IFlybuyService>();

                var builder = new UriBuilder(uri);

                // Check specifically flybuy as we want to handle flybuy's `uri` value even if it's
                // an empty string.
                if (builder.Host == cfg?.Services.Flybuy?.DeepLinkdomain)
                {
                    // A query such as "?r=ABC" yields the redemption code "ABC" below.
                    var queryParams = HttpUtility.ParseQueryString(builder.Query);

                    var redemptionCode = queryParams["r"];
                    if (!String.IsNullOrEmpty(redemptionCode))
                    {
                        // Switches to the first tab unless the home landing page is already
                        // showing, before the code is stored and its unclaimed order is fetched.
                        if (Shell.Current is not null &&
                            Shell.Current.CurrentPage is not null &&
                            Shell.Current.CurrentPage.GetType() != typeof(HomeLandingView))
                        {
                            (Shell.Current as AppShell)?.SelectTab(0);
                        }
                        ApplicationSettings.RedemptionCode = redemptionCode;
                        flybuyService?.FetchUnclaimedOrder(redemptionCode);
                    }
                    // Navigation to home happens even when the code is missing or empty; without a
                    // shell, the method falls through to its end.
                    if (Shell.Current is not null)
                    {
                        await Shell.Current.GoToAsync("//" + nameof(HomeLandingView));
                        return;
                    }
                }
                else if (!string.IsNullOrEmpty(uri.AbsoluteUri))
                {
                    await deviceService?.RunOnMainThread(async () =>
                    {
                        await DeepLinkRouter.RouteLink(uri.AbsoluteUri);
                    });
                }
            }
            catch (Exception ex)
            {
                // Failures in parsing, navigation or routing are reported here rather than
                // escaping this async void handler.
                ex.TrackError();
            }
        }
    }
}
