/*
 * Drives the app through Phone.Program: Start boots a fresh App on a given platform, and Tap feeds
 * it menu labels and the menu, back and open lines. Assertions read the DetailPage's Src, the
 * RootPage view model and the links AppIndexing recorded. Each test calls Start itself, so no App
 * is shared between tests.
 */
using Phone;
using SelbeLor.Pages;
using SelbeLor.ViewModels;
using Xamarin.Forms;
using Xunit;

// Xamarin.Forms keeps static state (Application.Current, Device.PlatformServices).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SelbeLor.Tests
{
    public class JobTests
    {
        /// <summary>
        /// Full addresses built from the base URL: the first page shown and the Profile route.
        /// </summary>
        const string SignUp = Constants.MelriViaWeb_BaseUrl + "/account/register";
        const string Profile = Constants.MelriViaWeb_BaseUrl + "/Account/UserProfile";

        /// <summary>
        /// Detail is a NavigationPage whose current page is the DetailPage; either cast throws if
        /// that layout changes.
        /// </summary>
        static DetailPage Detail(App app) => (DetailPage)((NavigationPage)app.RootPage.Detail).CurrentPage;

        /// <summary>
        /// Works because Start installs an AppIndexing as the app's provider.
        /// </summary>
        static AppIndexing Links(App app) => (AppIndexing)app.AppLinks;

        [Fact]
        public void Start_ShowsRootPageOverSignUp()
        {
            App app = Program.Start(Device.Android);

            Assert.IsType<RootPage>(app.MainPage);
            Assert.Same(app.MainPage, app.RootPage);
            Assert.Equal(SignUp, Detail(app).Src);
        }

        [Fact]
        public void MenuTap_ShowsRouteAndClosesMenu()
        {
            App app = Program.Start(Device.Android);
            // The menu is opened first so the assertion shows that the row tap closed it.
            app.RootPage.IsPresented = true;

            Program.Tap(app, "Profile");

            Assert.Equal(Profile, Detail(app).Src);
            Assert.False(app.RootPage.IsPresented);
        }

        [Fact]
        public void MenuIcon_OpensMenu()
        {
            App app = Program.Start(Device.Android);

            Program.Tap(app, "menu");

            Assert.True(app.RootPage.IsPresented);
        }

        [Fact]
        public void Back_ReturnsThroughPagesShown_AndStopsAtFirst()
        {
            App app = Program.Start(Device.Android);
            Program.Tap(app, "Profile");
            Program.Tap(app, "Log In / Out");

            // History is now SignUp, Profile, with Log In / Out shown; two backs pop to SignUp,
            // and the third finds the stack empty and stays there.
            Program.Tap(app, "back");
            Assert.Equal(Profile, Detail(app).Src);
            Program.Tap(app, "back");
            Assert.Equal(SignUp, Detail(app).Src);
            Program.Tap(app, "back");
            Assert.Equal(SignUp, Detail(app).Src);
        }

        [Fact]
        public void Appearing_OnAndroid_RegistersActivationLinkWithoutThumbnail()
        {
            App app = Program.Start(Device.Android);

            IAppLinkEntry link = Assert.Single(Links(app).Registered);
            Assert.Equal("MelriVia email authentication / activation", link.Title);
            Assert.Equal("activation", link.KeyValues["contentType"]);
            Assert.Equal("MelriVia", link.KeyValues["appName"]);
            Assert.Null(link.Thumbnail);
        }

        [Fact]
        public void PageOpenedInView_ReachesViewModel_AndBackLeavesIt()
        {
            App app = Program.Start(Device.Android);
            string forgot = Constants.MelriViaWeb_BaseUrl + "/Account/ForgotPassword";

            // Setting the view's Src, not the view model's, checks that the change travels back to
            // RootPageViewModel; back then returns to SignUp, so the opened address was recorded
            // in history.
            Program.Tap(app, "open " + forgot);
            Assert.Equal(forgot, ((RootPageViewModel)app.RootPage.BindingContext).Src);

            Program.Tap(app, "back");
            Assert.Equal(SignUp, Detail(app).Src);
        }

        [Fact]
        public void AppLink_ThumbnailOnIosOnly_AndNoLinkOnOtherPlatforms()
        {
            App iPhone = Program.Start(Device.iOS);
            Assert.Equal("icon.png", ((FileImageSource)Assert.Single(Links(iPhone).Registered).Thumbnail).File);

            // A second Start builds a new App and new platform services, so macOS is checked apart
            // from the iOS app.
            App mac = Program.Start(Device.macOS);
            Assert.Empty(Links(mac).Registered);
        }

        [Fact]
        public void AppLink_RegisteredAgainOnEachAppearance()
        {
            App app = Program.Start(Device.Android);

            // Start already sent one Appearing; this second one brings the count to 2.
            Detail(app).SendDisappearing();
            Detail(app).SendAppearing();

            Assert.Equal(2, Links(app).Registered.Count);
        }

        [Fact]
        public void MenuTapOnPageShown_RaisesNothing_AndAddsNoStepBack()
        {
            App app = Program.Start(Device.Android);
            var viewModel = (RootPageViewModel)app.RootPage.BindingContext;
            Program.Tap(app, "Profile");
            int raised = 0;
            // Attached after the first Profile tap, so only the repeated tap is counted.
            viewModel.PropertyChanged += (sender, e) => raised++;

            Program.Tap(app, "Profile");
            Assert.Equal(0, raised);

            // Since the repeat pushed nothing, one back returns to SignUp, not Profile.
            Program.Tap(app, "back");
            Assert.Equal(SignUp, Detail(app).Src);
        }
    }
}
