/*
 * A content page showing a web view whose source is set through Src, which registers an app link
 * whenever it appears on iOS or Android and sets IsPresented on the app's RootPage when the menu
 * icon is tapped.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SelbeLor.Pages
{
    public partial class DetailPage : ContentPage
    {
        public DetailPage()
        {
            InitializeComponent();
        }

        public string Src
        {
            // Src stores nothing itself; reads and writes go straight to melriViaWebView, so the
            // value is whatever that control holds.
            get { return melriViaWebView.Src; }
            set
            {
                melriViaWebView.Src = value;
            }
        }
        
        protected override void OnAppearing()
        {
            // Only iOS and Android register the link; on other platforms the page appears without
            // one.
            if (Device.OS == TargetPlatform.iOS || Device.OS == TargetPlatform.Android)
            {
                // A new entry is built and registered on every appearance, not only the first.
                AppLinkEntry link = GetAppLink();

                //  Do this during loading process
                Application.Current.AppLinks.RegisterLink(link);
            }
            base.OnAppearing();
        }
        

        protected void OnMenuIconTapped(object sender, EventArgs e)
        {
            // The cast throws if the current application is not SelbeLor.App; a null RootPage makes
            // the tap do nothing.
            RootPage rootPage = ((App)Application.Current).RootPage;
            if( rootPage!= null)
            {
                rootPage.IsPresented = true;
            }
        }

        

        protected AppLinkEntry GetAppLink()
        {
            AppLinkEntry ale = new AppLinkEntry();
            ale.Title = "MelriVia email authentication / activation";
            ale.Description = "Welcome To MelriVia";
            ale.AppLinkUri = new Uri("https://www.docpay.example/activation/activate", UriKind.RelativeOrAbsolute);
            // Only iOS gets a thumbnail; elsewhere Thumbnail stays unset.
            if (Device.OS == TargetPlatform.iOS)
            {
                ale.Thumbnail = ImageSource.FromFile("icon.png");
            }
            ale.KeyValues.Add("contentType", "activation");
            ale.KeyValues.Add("appName", "MelriVia");
            ale.KeyValues.Add("companyName", "MelriVia");
            ale.IsLinkActive = true;

            return ale;
        }
    }
}
