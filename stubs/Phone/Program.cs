// Stand-in for the phone the app runs on: it starts SelbeLor.App, renders the web view as text and
// turns typed lines into the taps and back presses a phone's platform would send.
using System;
using System.Linq;
using SelbeLor;
using SelbeLor.CustomViews;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Phone
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            App app = Start(args.Length > 0 ? args[0] : Device.Android);
            string line;
            while ((line = Console.ReadLine()) != null)
                Tap(app, line);
        }

        public static App Start(string platform)
        {
            Device.PlatformServices = new PlatformServices(platform);
            Device.Info = new PhoneInfo();
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.Register<ISystemResourcesProvider, SystemResources>();

            var app = new App();
            app.SetAppIndexingProvider(new AppIndexing());
            MelriViaWebView webView = WebView(app);
            Render(webView);
            webView.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == nameof(MelriViaWebView.Src))
                    Render(webView);
            };
            // Appearing is sent by hand here; on a real device the platform raises it when each
            // page is shown.
            app.MainPage.SendAppearing();
            app.RootPage.Detail.SendAppearing();
            return app;
        }

        public static void Tap(App app, string line)
        {
            var menu = (TableView)((ContentPage)app.RootPage.Master).Content;
            var cells = menu.Root[0].Cast<ViewCell>().ToList();
            // A typed line matching a menu label selects that row directly, standing in for a
            // touch.
            ViewCell cell = cells.FirstOrDefault(c => Label(c) == line);
            if (cell != null)
                ((ITableViewController)menu).Model.RowSelected(cell);
            else if (line == "menu")
            {
                var header = (Grid)((Grid)WebView(app).Parent).Children[1];
                var icon = (Image)header.Children[0];
                ((TapGestureRecognizer)icon.GestureRecognizers[0]).SendTapped(icon);
            }
            else if (line == "back")
                app.RootPage.SendBackButtonPressed();
            else if (line.StartsWith("open "))
                WebView(app).Src = line.Substring("open ".Length);
            else
                Console.WriteLine("Taps: " + string.Join(", ", cells.Select(Label)) + ", menu, back, open ADDRESS");
            Console.WriteLine("Side menu: " + (app.RootPage.IsPresented ? "open" : "closed"));
        }

        static string Label(ViewCell cell) => ((Grid)cell.View).Children.OfType<Label>().First().Text;

        static MelriViaWebView WebView(App app) =>
            ((NavigationPage)app.RootPage.Detail).CurrentPage.FindByName<MelriViaWebView>("melriViaWebView");

        /// <summary>
        /// Only prints the address; nothing is loaded.
        /// </summary>
        static void Render(MelriViaWebView webView) =>
            Console.WriteLine($"Web view: {webView.Src} (User-Agent: {MelriViaWebView.UserAgentString})");
    }
}
